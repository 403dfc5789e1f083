/*
 * Runs two pages in order. When the registration step completes, its ScannedTag is copied into the
 * flow model's Tag, and the sensor information page then gets that Tag.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Sensor;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public class RegisterSensorFlowModel
{
    /// <summary>
    /// Starts as an empty string rather than null until the registration step sets it.
    /// </summary>
    public string Tag = "";
}
public class RegisterSensorFlow : PageFlow<RegisterSensorFlowModel>
{
    public RegisterSensorFlow(RegisterSensorFlowModel flowModel, Action<RegisterSensorFlowModel> onComplete = null) : base(flowModel, onComplete)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<RegisterSensorPage, RegisterSensorViewModel>(
                onCompleted: (model) => this.FlowModel.Tag = model.ScannedTag),

            new FlowStep<SensorInformationPage, SensorInformationViewModel>(
                customizeViewModel: (model) => model.Tag = FlowModel.Tag),
        };
    }
}
