/*
 * A disposable progress window whose value and message can change while it is shown.
 */
using System;

namespace BRALEREX.ElneRa.Communication.Services.Updates;

public interface IUpdateProgressDialog : IDisposable
{
    double Value { get; set; }
    string Message { get; set; }
    void Show();
    void Close();
}
