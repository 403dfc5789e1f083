/*
 * Holds the selected user's id as an observable record keyed for LiteDB.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiteDB;

namespace BRALEREX.ElneRa.Communication.Services;


public partial class SelectedUser : ObservableObject
{
    [BsonId]
    [ObservableProperty] public partial string? UserId { get; set; }
}
