#nullable enable
#pragma warning disable CS0169
#pragma warning disable CS0649
namespace ElneRa.WinUI.BRALEREX_ElneRa_WinUI_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// Get_571_ScrollIntoViewOnProgressStart_IsEnabled
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_571_ScrollIntoViewOnProgressStart_IsEnabled(object instance)
        {
            return global::BRALEREX.ElneRa.WinUI.Helpers.ScrollIntoViewOnProgressStart.GetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_571_ScrollIntoViewOnProgressStart_IsEnabled
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_571_ScrollIntoViewOnProgressStart_IsEnabled(object instance, object Value)
        {
            global::BRALEREX.ElneRa.WinUI.Helpers.ScrollIntoViewOnProgressStart.SetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance, (bool)Value);
        }
        /// <summary>
        /// Get_572_SyncOfflineUserDownViewModel_SelectedOrganization
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_572_SyncOfflineUserDownViewModel_SelectedOrganization(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedOrganization;
        }
        /// <summary>
        /// Set_572_SyncOfflineUserDownViewModel_SelectedOrganization
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_572_SyncOfflineUserDownViewModel_SelectedOrganization(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedOrganization = (global::BRALEREX.ElneRa.Http.UserManagement.TenantReadDto)Value;
        }
        /// <summary>
        /// Get_573_SyncOfflineUserDownViewModel_SelectedUser
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_573_SyncOfflineUserDownViewModel_SelectedUser(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedUser;
        }
        /// <summary>
        /// Set_573_SyncOfflineUserDownViewModel_SelectedUser
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_573_SyncOfflineUserDownViewModel_SelectedUser(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedUser = (global::BRALEREX.ElneRa.Http.UserManagement.GlobalUserReadDto)Value;
        }
        /// <summary>
        /// Get_574_SyncOfflineUserDownViewModel_SelectedHardwareCollections
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_574_SyncOfflineUserDownViewModel_SelectedHardwareCollections(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedHardwareCollections;
        }
        /// <summary>
        /// Set_574_SyncOfflineUserDownViewModel_SelectedHardwareCollections
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_574_SyncOfflineUserDownViewModel_SelectedHardwareCollections(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedHardwareCollections = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.Structure.TreeNodeReadDto>)Value;
        }
        /// <summary>
        /// Get_575_SyncOfflineUserDownViewModel_SelectedProjectCollections
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_575_SyncOfflineUserDownViewModel_SelectedProjectCollections(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedProjectCollections;
        }
        /// <summary>
        /// Set_575_SyncOfflineUserDownViewModel_SelectedProjectCollections
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_575_SyncOfflineUserDownViewModel_SelectedProjectCollections(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SelectedProjectCollections = (global::System.Collections.Generic.ICollection<global::BRALEREX.ElneRa.Http.Structure.TreeNodeReadDto>)Value;
        }
        /// <summary>
        /// Get_576_SyncOfflineUserDownViewModel_OfflineUserPinCode
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_576_SyncOfflineUserDownViewModel_OfflineUserPinCode(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).OfflineUserPinCode;
        }
        /// <summary>
        /// Set_576_SyncOfflineUserDownViewModel_OfflineUserPinCode
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_576_SyncOfflineUserDownViewModel_OfflineUserPinCode(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).OfflineUserPinCode = (string)Value;
        }
        /// <summary>
        /// Get_577_SyncOfflineUserDownViewModel_OperationManager
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_577_SyncOfflineUserDownViewModel_OperationManager(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).OperationManager;
        }
        /// <summary>
        /// Set_577_SyncOfflineUserDownViewModel_OperationManager
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_577_SyncOfflineUserDownViewModel_OperationManager(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).OperationManager = (global::ElneRa.WinUI.Services.OperationManager)Value;
        }
        /// <summary>
        /// Get_578_SyncOfflineUserDownViewModel_SyncProgressItems
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_578_SyncOfflineUserDownViewModel_SyncProgressItems(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).SyncProgressItems;
        }
        /// <summary>
        /// Get_579_SyncOfflineUserDownViewModel_GoOfflineCommand
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_579_SyncOfflineUserDownViewModel_GoOfflineCommand(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).GoOfflineCommand;
        }
        /// <summary>
        /// Get_580_SyncOfflineUserDownViewModel_CancelGoOfflineCommand
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_580_SyncOfflineUserDownViewModel_CancelGoOfflineCommand(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncOfflineUserDownViewModel)instance).CancelGoOfflineCommand;
        }
        /// <summary>
        /// Get_581_SyncUpViewModel_OperationManager
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_581_SyncUpViewModel_OperationManager(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).OperationManager;
        }
        /// <summary>
        /// Set_581_SyncUpViewModel_OperationManager
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_581_SyncUpViewModel_OperationManager(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).OperationManager = (global::ElneRa.WinUI.Services.OperationManager)Value;
        }
        /// <summary>
        /// Get_582_SyncUpViewModel_SyncProgressItems
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_582_SyncUpViewModel_SyncProgressItems(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).SyncProgressItems;
        }
        /// <summary>
        /// Get_583_SyncUpProgressItem_Group
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_583_SyncUpProgressItem_Group(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Group;
        }
        /// <summary>
        /// Get_584_SyncUpProgressItem_InitialDescription
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_584_SyncUpProgressItem_InitialDescription(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).InitialDescription;
        }
        /// <summary>
        /// Get_585_SyncUpProgressItem_Title
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_585_SyncUpProgressItem_Title(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Title;
        }
        /// <summary>
        /// Set_585_SyncUpProgressItem_Title
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_585_SyncUpProgressItem_Title(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Title = (string)Value;
        }
        /// <summary>
        /// Get_586_SyncUpProgressItem_Description
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_586_SyncUpProgressItem_Description(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Description;
        }
        /// <summary>
        /// Set_586_SyncUpProgressItem_Description
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_586_SyncUpProgressItem_Description(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Description = (string)Value;
        }
        /// <summary>
        /// Get_587_SyncUpProgressItem_Value
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_587_SyncUpProgressItem_Value(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Value;
        }
        /// <summary>
        /// Set_587_SyncUpProgressItem_Value
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_587_SyncUpProgressItem_Value(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).Value = (double)Value;
        }
        /// <summary>
        /// Get_588_SyncUpProgressItem_MaxValue
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_588_SyncUpProgressItem_MaxValue(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).MaxValue;
        }
        /// <summary>
        /// Set_588_SyncUpProgressItem_MaxValue
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_588_SyncUpProgressItem_MaxValue(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpProgressItem)instance).MaxValue = (double)Value;
        }
        /// <summary>
        /// Get_589_SyncUpViewModel_UploadMode
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_589_SyncUpViewModel_UploadMode(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).UploadMode;
        }
        /// <summary>
        /// Set_589_SyncUpViewModel_UploadMode
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_589_SyncUpViewModel_UploadMode(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).UploadMode = (int)Value;
        }
        /// <summary>
        /// Get_590_SyncUpViewModel_GoToDashboardCommand
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_590_SyncUpViewModel_GoToDashboardCommand(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SyncUpViewModel)instance).GoToDashboardCommand;
        }
        /// <summary>
        /// Get_591_CalibrationRodListViewModel_CalibrationRods
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_591_CalibrationRodListViewModel_CalibrationRods(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).CalibrationRods;
        }
        /// <summary>
        /// Set_591_CalibrationRodListViewModel_CalibrationRods
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_591_CalibrationRodListViewModel_CalibrationRods(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).CalibrationRods = (global::System.Collections.Generic.List<global::ElneRa.WinUI.ViewModels.CalibrationRodListItem>)Value;
        }
        /// <summary>
        /// Get_592_CalibrationRodListItem_CalibrationRodId
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_592_CalibrationRodListItem_CalibrationRodId(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).CalibrationRodId;
        }
        /// <summary>
        /// Set_592_CalibrationRodListItem_CalibrationRodId
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_592_CalibrationRodListItem_CalibrationRodId(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).CalibrationRodId = (string)Value;
        }
        /// <summary>
        /// Get_593_CalibrationRodListItem_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_593_CalibrationRodListItem_Tag(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).Tag;
        }
        /// <summary>
        /// Set_593_CalibrationRodListItem_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_593_CalibrationRodListItem_Tag(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).Tag = (string)Value;
        }
        /// <summary>
        /// Get_594_CalibrationRodListItem_SerialNumber
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_594_CalibrationRodListItem_SerialNumber(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).SerialNumber;
        }
        /// <summary>
        /// Set_594_CalibrationRodListItem_SerialNumber
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_594_CalibrationRodListItem_SerialNumber(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).SerialNumber = (string)Value;
        }
        /// <summary>
        /// Get_595_CalibrationRodListItem_ApxTotalLengthMm
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_595_CalibrationRodListItem_ApxTotalLengthMm(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).ApxTotalLengthMm;
        }
        /// <summary>
        /// Set_595_CalibrationRodListItem_ApxTotalLengthMm
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_595_CalibrationRodListItem_ApxTotalLengthMm(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).ApxTotalLengthMm = (double)Value;
        }
        /// <summary>
        /// Get_596_CalibrationRodListItem_Material
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_596_CalibrationRodListItem_Material(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).Material;
        }
        /// <summary>
        /// Set_596_CalibrationRodListItem_Material
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_596_CalibrationRodListItem_Material(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).Material = (object)Value;
        }
        /// <summary>
        /// Get_597_CalibrationRodListItem_LastUsedAt
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_597_CalibrationRodListItem_LastUsedAt(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).LastUsedAt;
        }
        /// <summary>
        /// Set_597_CalibrationRodListItem_LastUsedAt
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_597_CalibrationRodListItem_LastUsedAt(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).LastUsedAt = (global::System.DateTimeOffset?)Value;
        }
        /// <summary>
        /// Get_598_CalibrationRodListItem_ReferenceMeasuredAt
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_598_CalibrationRodListItem_ReferenceMeasuredAt(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).ReferenceMeasuredAt;
        }
        /// <summary>
        /// Set_598_CalibrationRodListItem_ReferenceMeasuredAt
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_598_CalibrationRodListItem_ReferenceMeasuredAt(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)instance).ReferenceMeasuredAt = (global::System.DateTimeOffset?)Value;
        }
        /// <summary>
        /// Get_599_CalibrationRodListViewModel_SelectedCalibrationRod
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_599_CalibrationRodListViewModel_SelectedCalibrationRod(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).SelectedCalibrationRod;
        }
        /// <summary>
        /// Set_599_CalibrationRodListViewModel_SelectedCalibrationRod
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_599_CalibrationRodListViewModel_SelectedCalibrationRod(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).SelectedCalibrationRod = (global::ElneRa.WinUI.ViewModels.CalibrationRodListItem)Value;
        }
        /// <summary>
        /// Get_600_CalibrationRodListViewModel_PreselectedCalibrationRodId
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_600_CalibrationRodListViewModel_PreselectedCalibrationRodId(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).PreselectedCalibrationRodId;
        }
        /// <summary>
        /// Set_600_CalibrationRodListViewModel_PreselectedCalibrationRodId
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_600_CalibrationRodListViewModel_PreselectedCalibrationRodId(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).PreselectedCalibrationRodId = (string)Value;
        }
        /// <summary>
        /// Get_601_CalibrationRodListViewModel_RetagSelectedCalibrationRodCommand
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_601_CalibrationRodListViewModel_RetagSelectedCalibrationRodCommand(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).RetagSelectedCalibrationRodCommand;
        }
        /// <summary>
        /// Get_602_CalibrationRodListViewModel_CalibrationRodTagScannedCommand
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_602_CalibrationRodListViewModel_CalibrationRodTagScannedCommand(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.CalibrationRodListViewModel)instance).CalibrationRodTagScannedCommand;
        }
        /// <summary>
        /// Get_603_DataGridBoundColumn_Binding
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_603_DataGridBoundColumn_Binding(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).Binding;
        }
        /// <summary>
        /// Set_603_DataGridBoundColumn_Binding
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_603_DataGridBoundColumn_Binding(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).Binding = (global::Microsoft.UI.Xaml.Data.Binding)Value;
        }
        /// <summary>
        /// Get_604_DataGridColumn_Header
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_604_DataGridColumn_Header(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Header;
        }
        /// <summary>
        /// Set_604_DataGridColumn_Header
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_604_DataGridColumn_Header(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Header = (object)Value;
        }
        /// <summary>
        /// Get_605_DataGridTextColumn_FontFamily
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_605_DataGridTextColumn_FontFamily(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontFamily;
        }
        /// <summary>
        /// Set_605_DataGridTextColumn_FontFamily
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_605_DataGridTextColumn_FontFamily(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontFamily = (global::Microsoft.UI.Xaml.Media.FontFamily)Value;
        }
        /// <summary>
        /// Get_606_DataGridTextColumn_FontSize
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_606_DataGridTextColumn_FontSize(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontSize;
        }
        /// <summary>
        /// Set_606_DataGridTextColumn_FontSize
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_606_DataGridTextColumn_FontSize(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontSize = (double)Value;
        }
        /// <summary>
        /// Get_607_DataGridTextColumn_FontStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_607_DataGridTextColumn_FontStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontStyle;
        }
        /// <summary>
        /// Set_607_DataGridTextColumn_FontStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_607_DataGridTextColumn_FontStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontStyle = (global::Windows.UI.Text.FontStyle)Value;
        }
        /// <summary>
        /// Get_608_DataGridTextColumn_FontWeight
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_608_DataGridTextColumn_FontWeight(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontWeight;
        }
        /// <summary>
        /// Set_608_DataGridTextColumn_FontWeight
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_608_DataGridTextColumn_FontWeight(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).FontWeight = (global::Windows.UI.Text.FontWeight)Value;
        }
        /// <summary>
        /// Get_609_DataGridTextColumn_Foreground
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_609_DataGridTextColumn_Foreground(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).Foreground;
        }
        /// <summary>
        /// Set_609_DataGridTextColumn_Foreground
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_609_DataGridTextColumn_Foreground(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTextColumn)instance).Foreground = (global::Microsoft.UI.Xaml.Media.Brush)Value;
        }
        /// <summary>
        /// Get_610_DataGridBoundColumn_ClipboardContentBinding
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_610_DataGridBoundColumn_ClipboardContentBinding(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance)).ClipboardContentBinding;
        }
        /// <summary>
        /// Set_610_DataGridBoundColumn_ClipboardContentBinding
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_610_DataGridBoundColumn_ClipboardContentBinding(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance)).ClipboardContentBinding = (global::Microsoft.UI.Xaml.Data.Binding)Value;
        }
        /// <summary>
        /// Get_611_DataGridBoundColumn_EditingElementStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_611_DataGridBoundColumn_EditingElementStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).EditingElementStyle;
        }
        /// <summary>
        /// Set_611_DataGridBoundColumn_EditingElementStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_611_DataGridBoundColumn_EditingElementStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).EditingElementStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        /// <summary>
        /// Get_612_DataGridBoundColumn_ElementStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_612_DataGridBoundColumn_ElementStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).ElementStyle;
        }
        /// <summary>
        /// Set_612_DataGridBoundColumn_ElementStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_612_DataGridBoundColumn_ElementStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn)instance).ElementStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        /// <summary>
        /// Get_613_DataGridColumn_ActualWidth
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_613_DataGridColumn_ActualWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ActualWidth;
        }
        /// <summary>
        /// Get_614_DataGridColumn_CanUserReorder
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_614_DataGridColumn_CanUserReorder(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserReorder;
        }
        /// <summary>
        /// Set_614_DataGridColumn_CanUserReorder
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_614_DataGridColumn_CanUserReorder(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserReorder = (bool)Value;
        }
        /// <summary>
        /// Get_615_DataGridColumn_CanUserResize
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_615_DataGridColumn_CanUserResize(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserResize;
        }
        /// <summary>
        /// Set_615_DataGridColumn_CanUserResize
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_615_DataGridColumn_CanUserResize(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserResize = (bool)Value;
        }
        /// <summary>
        /// Get_616_DataGridColumn_CanUserSort
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_616_DataGridColumn_CanUserSort(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserSort;
        }
        /// <summary>
        /// Set_616_DataGridColumn_CanUserSort
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_616_DataGridColumn_CanUserSort(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CanUserSort = (bool)Value;
        }
        /// <summary>
        /// Get_617_DataGridColumn_CellStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_617_DataGridColumn_CellStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CellStyle;
        }
        /// <summary>
        /// Set_617_DataGridColumn_CellStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_617_DataGridColumn_CellStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).CellStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        /// <summary>
        /// Get_618_DataGridColumn_DisplayIndex
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_618_DataGridColumn_DisplayIndex(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DisplayIndex;
        }
        /// <summary>
        /// Set_618_DataGridColumn_DisplayIndex
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_618_DataGridColumn_DisplayIndex(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DisplayIndex = (int)Value;
        }
        /// <summary>
        /// Get_619_DataGridColumn_DragIndicatorStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_619_DataGridColumn_DragIndicatorStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DragIndicatorStyle;
        }
        /// <summary>
        /// Set_619_DataGridColumn_DragIndicatorStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_619_DataGridColumn_DragIndicatorStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).DragIndicatorStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        /// <summary>
        /// Get_620_DataGridColumn_HeaderStyle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_620_DataGridColumn_HeaderStyle(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).HeaderStyle;
        }
        /// <summary>
        /// Set_620_DataGridColumn_HeaderStyle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_620_DataGridColumn_HeaderStyle(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).HeaderStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        /// <summary>
        /// Get_621_DataGridColumn_IsAutoGenerated
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_621_DataGridColumn_IsAutoGenerated(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsAutoGenerated;
        }
        /// <summary>
        /// Get_622_DataGridColumn_IsFrozen
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_622_DataGridColumn_IsFrozen(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsFrozen;
        }
        /// <summary>
        /// Get_623_DataGridColumn_IsReadOnly
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_623_DataGridColumn_IsReadOnly(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsReadOnly;
        }
        /// <summary>
        /// Set_623_DataGridColumn_IsReadOnly
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_623_DataGridColumn_IsReadOnly(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).IsReadOnly = (bool)Value;
        }
        /// <summary>
        /// Get_624_DataGridColumn_MaxWidth
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_624_DataGridColumn_MaxWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MaxWidth;
        }
        /// <summary>
        /// Set_624_DataGridColumn_MaxWidth
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_624_DataGridColumn_MaxWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MaxWidth = (double)Value;
        }
        /// <summary>
        /// Get_625_DataGridColumn_MinWidth
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_625_DataGridColumn_MinWidth(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MinWidth;
        }
        /// <summary>
        /// Set_625_DataGridColumn_MinWidth
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_625_DataGridColumn_MinWidth(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).MinWidth = (double)Value;
        }
        /// <summary>
        /// Get_626_DataGridColumn_SortDirection
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_626_DataGridColumn_SortDirection(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).SortDirection;
        }
        /// <summary>
        /// Set_626_DataGridColumn_SortDirection
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_626_DataGridColumn_SortDirection(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).SortDirection = (global::CommunityToolkit.WinUI.UI.Controls.DataGridSortDirection?)Value;
        }
        /// <summary>
        /// Get_627_DataGridColumn_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_627_DataGridColumn_Tag(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Tag;
        }
        /// <summary>
        /// Set_627_DataGridColumn_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_627_DataGridColumn_Tag(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Tag = (object)Value;
        }
        /// <summary>
        /// Get_628_DataGridColumn_Visibility
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_628_DataGridColumn_Visibility(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Visibility;
        }
        /// <summary>
        /// Set_628_DataGridColumn_Visibility
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_628_DataGridColumn_Visibility(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Visibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }
        /// <summary>
        /// Get_629_DataGridColumn_Width
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_629_DataGridColumn_Width(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Width;
        }
        /// <summary>
        /// Set_629_DataGridColumn_Width
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_629_DataGridColumn_Width(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).Width = (global::CommunityToolkit.WinUI.UI.Controls.DataGridLength)Value;
        }
        /// <summary>
        /// Get_630_DataGridTemplateColumn_CellTemplate
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_630_DataGridTemplateColumn_CellTemplate(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTemplateColumn)instance).CellTemplate;
        }
        /// <summary>
        /// Set_630_DataGridTemplateColumn_CellTemplate
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_630_DataGridTemplateColumn_CellTemplate(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTemplateColumn)instance).CellTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }
        /// <summary>
        /// Get_631_DataGridTemplateColumn_CellEditingTemplate
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_631_DataGridTemplateColumn_CellEditingTemplate(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTemplateColumn)instance).CellEditingTemplate;
        }
        /// <summary>
        /// Set_631_DataGridTemplateColumn_CellEditingTemplate
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_631_DataGridTemplateColumn_CellEditingTemplate(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridTemplateColumn)instance).CellEditingTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }
        /// <summary>
        /// Get_632_DataGridColumn_ClipboardContentBinding
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_632_DataGridColumn_ClipboardContentBinding(object instance)
        {
            return ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ClipboardContentBinding;
        }
        /// <summary>
        /// Set_632_DataGridColumn_ClipboardContentBinding
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_632_DataGridColumn_ClipboardContentBinding(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)instance).ClipboardContentBinding = (global::Microsoft.UI.Xaml.Data.Binding)Value;
        }
        /// <summary>
        /// Get_633_ClickToCopyBehavior_IsEnabled
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_633_ClickToCopyBehavior_IsEnabled(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_633_ClickToCopyBehavior_IsEnabled
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_633_ClickToCopyBehavior_IsEnabled(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance, (bool)Value);
        }
        /// <summary>
        /// Get_634_ClickToCopyBehavior_ToastDescription
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_634_ClickToCopyBehavior_ToastDescription(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastDescription((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_634_ClickToCopyBehavior_ToastDescription
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_634_ClickToCopyBehavior_ToastDescription(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastDescription((global::Microsoft.UI.Xaml.DependencyObject)instance, (string)Value);
        }
        /// <summary>
        /// Get_635_ClickToCopyBehavior_ToastTitle
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_635_ClickToCopyBehavior_ToastTitle(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastTitle((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_635_ClickToCopyBehavior_ToastTitle
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_635_ClickToCopyBehavior_ToastTitle(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastTitle((global::Microsoft.UI.Xaml.DependencyObject)instance, (string)Value);
        }
        /// <summary>
        /// Get_636_ClickToCopyBehavior_TextToCopy
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_636_ClickToCopyBehavior_TextToCopy(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetTextToCopy((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_636_ClickToCopyBehavior_TextToCopy
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_636_ClickToCopyBehavior_TextToCopy(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetTextToCopy((global::Microsoft.UI.Xaml.DependencyObject)instance, (string)Value);
        }
        /// <summary>
        /// Get_637_ClickToCopyBehavior_ToastSeverity
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_637_ClickToCopyBehavior_ToastSeverity(object instance)
        {
            return global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.GetToastSeverity((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }
        /// <summary>
        /// Set_637_ClickToCopyBehavior_ToastSeverity
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_637_ClickToCopyBehavior_ToastSeverity(object instance, object Value)
        {
            global::BRALEREX.ElneRa.Components.Behaviors.ClickToCopyBehavior.SetToastSeverity((global::Microsoft.UI.Xaml.DependencyObject)instance, (global::Microsoft.UI.Xaml.Controls.InfoBarSeverity)Value);
        }
        /// <summary>
        /// Get_638_SensorListViewModel_ShowTagNo
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_638_SensorListViewModel_ShowTagNo(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).ShowTagNo;
        }
        /// <summary>
        /// Set_638_SensorListViewModel_ShowTagNo
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_638_SensorListViewModel_ShowTagNo(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).ShowTagNo = (bool)Value;
        }
        /// <summary>
        /// Get_639_SensorListViewModel_Sensors
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_639_SensorListViewModel_Sensors(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).Sensors;
        }
        /// <summary>
        /// Set_639_SensorListViewModel_Sensors
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_639_SensorListViewModel_Sensors(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).Sensors = (global::System.Collections.Generic.List<global::ElneRa.WinUI.ViewModels.SensorListItem>)Value;
        }
        /// <summary>
        /// Get_640_SensorListItem_SensorId
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_640_SensorListItem_SensorId(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SensorId;
        }
        /// <summary>
        /// Set_640_SensorListItem_SensorId
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_640_SensorListItem_SensorId(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SensorId = (string)Value;
        }
        /// <summary>
        /// Get_641_SensorListItem_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_641_SensorListItem_Tag(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Tag;
        }
        /// <summary>
        /// Set_641_SensorListItem_Tag
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_641_SensorListItem_Tag(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Tag = (string)Value;
        }
        /// <summary>
        /// Get_642_SensorListItem_CalibratedAt
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_642_SensorListItem_CalibratedAt(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).CalibratedAt;
        }
        /// <summary>
        /// Set_642_SensorListItem_CalibratedAt
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_642_SensorListItem_CalibratedAt(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).CalibratedAt = (global::System.DateTimeOffset?)Value;
        }
        /// <summary>
        /// Get_643_SensorListItem_CalibratedAtValue
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_643_SensorListItem_CalibratedAtValue(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).CalibratedAtValue;
        }
        /// <summary>
        /// Get_644_SensorListItem_CalibrationId
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_644_SensorListItem_CalibrationId(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).CalibrationId;
        }
        /// <summary>
        /// Set_644_SensorListItem_CalibrationId
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_644_SensorListItem_CalibrationId(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).CalibrationId = (string)Value;
        }
        /// <summary>
        /// Get_645_SensorListItem_HasCalibration
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_645_SensorListItem_HasCalibration(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).HasCalibration;
        }
        /// <summary>
        /// Get_646_SensorListItem_SensorOffsetNs
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_646_SensorListItem_SensorOffsetNs(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SensorOffsetNs;
        }
        /// <summary>
        /// Set_646_SensorListItem_SensorOffsetNs
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_646_SensorListItem_SensorOffsetNs(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SensorOffsetNs = (double)Value;
        }
        /// <summary>
        /// Get_647_SensorListItem_Frequency
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_647_SensorListItem_Frequency(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Frequency;
        }
        /// <summary>
        /// Set_647_SensorListItem_Frequency
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_647_SensorListItem_Frequency(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Frequency = (object)Value;
        }
        /// <summary>
        /// Get_648_SensorListItem_SerialNumber
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_648_SensorListItem_SerialNumber(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SerialNumber;
        }
        /// <summary>
        /// Set_648_SensorListItem_SerialNumber
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_648_SensorListItem_SerialNumber(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).SerialNumber = (string)Value;
        }
        /// <summary>
        /// Get_649_SensorListItem_Size
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_649_SensorListItem_Size(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Size;
        }
        /// <summary>
        /// Set_649_SensorListItem_Size
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_649_SensorListItem_Size(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListItem)instance).Size = (object)Value;
        }
        /// <summary>
        /// Get_650_SensorListViewModel_SelectedSensor
        /// </summary>
        /// <param name="instance">
        /// The instance from which to get the member.
        /// </param>
        /// <returns>
        /// Member value.
        /// </returns>
        private object get_650_SensorListViewModel_SelectedSensor(object instance)
        {
            return ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).SelectedSensor;
        }
        /// <summary>
        /// Set_650_SensorListViewModel_SelectedSensor
        /// </summary>
        /// <param name="instance">
        /// The instance on which to set the member.
        /// </param>
        /// <param name="Value">
        /// Member value.
        /// </param>
        private void set_650_SensorListViewModel_SelectedSensor(object instance, object Value)
        {
            ((global::ElneRa.WinUI.ViewModels.SensorListViewModel)instance).SelectedSensor = (global::ElneRa.WinUI.ViewModels.SensorListItem)Value;
        }
    }
}

#pragma warning restore CS0169
#pragma warning restore CS0649
