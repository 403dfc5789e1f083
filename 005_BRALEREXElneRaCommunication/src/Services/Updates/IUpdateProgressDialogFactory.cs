/*
 * Creates an update progress dialog with a title and an initial message.
 */
namespace BRALEREX.ElneRa.Communication.Services.Updates;

public interface IUpdateProgressDialogFactory
{
    IUpdateProgressDialog Create(string title, string message);
}
