/*
 * An observable record holding one user id, which is the generated property's LiteDB document id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiteDB;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Shared;

namespace BRALEREX.ElneRa.Communication.Services;
public partial class SelectedUser : ObservableObject
{
    [ObservableProperty]
    [property: BsonId]
    private string userId;
}
