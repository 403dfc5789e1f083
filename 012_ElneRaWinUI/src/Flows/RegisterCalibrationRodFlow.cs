/*
 * Defines the four pages for registering a calibration rod, in order: an information page, a
 * registration page, the shared MultiMax page in its rod-registration mode, and a completion page.
 * For every step, getViewModel and getInitialData return the same FlowModel instance. All four
 * pages therefore share one RegisterCalbrationRodFlowModel.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.CalibrationRod;
using ElneRa.WinUI.Views.Sensor;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public class RegisterCalibrationRodFlow : PageFlow<RegisterCalbrationRodFlowModel>
{
    public RegisterCalibrationRodFlow(RegisterCalbrationRodFlowModel flowModel, Action<RegisterCalbrationRodFlowModel> onComplete = null) : base(flowModel, onComplete)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<CalibrationRodInformationPage, CalibrationRodInformationViewModel>(
                getViewModel: () => FlowModel,
                getInitialData: () => FlowModel),

            new FlowStep<RegisterCalibrationRodPage, RegisterCalibrationRodViewModel>(
                getViewModel: () => FlowModel,
                getInitialData: () => FlowModel),

            new FlowStep<Views.Shared.MultiMaxPage, MultiMaxViewModel>(
                getViewModel: () => FlowModel,
                getInitialData: () => FlowModel,
                customizeViewModel: x =>
                {
                    // Puts the shared MultiMax page into rod registration. The two nulls below
                    // mean it gets no hardware collection constraints and no bolt, since this flow
                    // deals with neither.
                    x.Mode = MultiMaxMode.RegisterCalbrationRod;
                    x.HardwareCollectionConstraints = null;
                    x.BoltObject = null;
                }),

            new FlowStep<RegisterCalibrationRodCompletePage, RegisterCalibrationRodCompleteViewModel>(
                getViewModel: () => FlowModel,
                getInitialData: () => FlowModel),
        };
    }
}
