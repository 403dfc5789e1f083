/*
 * Sets up an offline user through four pages that share one OfflineUserFlowModel: choose an
 * organization and a user, choose projects, set a password, then SyncOfflineUserDownPage. The
 * project page allows multiple selection. When that step completes, its selected project and
 * hardware collections replace the lists in the flow model. No step here has an isComplete check.
 */
using ElneRa.WinUI.ViewModels;
using ElneRa.WinUI.Views.Offline;
using ElneRa.WinUI.Views.Project;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.UserManagement;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;
public class OfflineUserFlowModel
{
    public TenantReadDto SelectedOrganization { get; set; }
    public GlobalUserReadDto SelectedUser { get; set; }
    /// <summary>
    /// Both collections start as empty lists. When the project step completes, they are replaced by
    /// reference with the page's own collections, not merged into.
    /// </summary>
    public ICollection<TreeNodeReadDto> SelectedHardwareCollections { get; set; } = new List<TreeNodeReadDto>();
    public ICollection<TreeNodeReadDto> SelectedProjectCollections { get; set; } = new List<TreeNodeReadDto>();
    /// <summary>
    /// No callback in this file sets it. The password step's getViewModel and getInitialData both
    /// return the whole model.
    /// </summary>
    public string OfflineUserPinCode { get; set; }
}
public class SetOfflineUserFlow : PageFlow<OfflineUserFlowModel>
{
    public SetOfflineUserFlow(OfflineUserFlowModel flowModel, Action<OfflineUserFlowModel> onCompleted = null) : base(flowModel, onCompleted)
    {
        Steps = new List<IFlowStep>()
        {
            new FlowStep<SelectOrganizationAndUserPage, SelectOrganizationAndUserViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),

            new FlowStep<SelectProjectPage, SelectProjectViewModel>(
                customizeViewModel: (model) => { model.CanSelectMultiple = true; },
                onCompleted: (model) =>
                {
                    FlowModel.SelectedProjectCollections = model.SelectedProjectCollections;
                    FlowModel.SelectedHardwareCollections = model.SelectedHardwareCollections;
                },
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),

            new FlowStep<SetOfflineUserPasswordPage, SetOfflineUserPasswordViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),

            new FlowStep<SyncOfflineUserDownPage, SyncOfflineUserDownViewModel>(
                getInitialData: () => FlowModel,
                getViewModel: () => FlowModel),
        };
    }
}
