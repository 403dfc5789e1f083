/*
 * Prepares a bolt for a measurement loop. The bolt is either preselected through BoltId,
 * ScannedTag or BoltObject when the view initializes, or comes from a tag scanned later, and is
 * resolved through the tagged-hardware API. A candidate must be unarchived, belong to a bolt
 * connection and have an active reference measurement. Its recorded settings, reference waveform,
 * history and the connection's constraints are then copied into observable properties.
 * GoToNextFlow snapshots those properties into a MeasureBoltFlowModel, clears the selection for
 * the next scan and starts MeasureBoltLoopFlow, whose completion appends a summary to
 * FlowActivities. Preselection is applied once per flow session, and ResetForNewFlowEntry re-arms
 * it.
 */
using ElneRa.WinUI.Flows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Http.Extensions;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;
using ElneRa.WinUI.Views.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.OfflineResolver.Extensions;

namespace ElneRa.WinUI.ViewModels
{
    public partial class MeasureBoltViewModel : ObservableObject, IFlowStateReset
    {
        /// <summary>
        /// Set once preselected inputs have been acted on, so repeated InitializeAsync calls within
        /// one flow session do not repeat the lookup; cleared by ResetForNewFlowEntry for a new
        /// session.
        /// </summary>
        private bool _preselectedBoltConsumed;
        /// <summary>
        /// Session object last passed to ResetForNewFlowEntry, compared by reference to detect a
        /// new flow entry.
        /// </summary>
        private object? _activeFlowSession;

        /// <summary>
        /// Sensor calibration whose SensorSize and SensorFrequency are checked against the bolt and
        /// handed on to the loop flow.
        /// </summary>
        [ObservableProperty]
        private CalibrationViewModel calibration;

        [ObservableProperty]
        private string? boltId;

        [ObservableProperty]
        private string? scannedTag;

        [ObservableProperty]
        private MultiMaxReferenceViewModel? reference;

        [ObservableProperty]
        private MultiMaxSettingsViewModel? settings;

        /// <summary>
        /// Summaries of bolts from completed loop flows, in completion order; replaced by a new
        /// list on each completion.
        /// </summary>
        [ObservableProperty]
        private List<BoltReadDto>? flowActivities;

        /// <summary>
        /// Bolt connection constraints, kept only when minimum and maximum pretension and spring
        /// constant are all present and nonzero, otherwise null.
        /// </summary>
        [ObservableProperty]
        private BoltConstraintsDto? hardwareCollectionConstraints;

        [ObservableProperty]
        private BoltReadDto? boltObject;

        public async Task InitializeAsync()
        {
            // The loading overlay is hidden in finally, so a failing lookup or API call does not
            // leave it shown.
            await AppControl.ShowLoadingAsync();
            try
            {
                await ContinueWithPreselectedBoltAsync();
            }
            finally
            {
                AppControl.HideLoading();
            }
        }

        public void ResetForNewFlowEntry(object flowSession)
        {
            // Same session: the consumed flag is kept so the preselected bolt is not applied a
            // second time.
            if (_activeFlowSession == flowSession)
                return;

            _activeFlowSession = flowSession;
            _preselectedBoltConsumed = false;
        }

        [RelayCommand]
        private async Task BoltTagScanned(string tag)
        {
            var accessor = await DataContext.Instance.GetTaggedHardwareByTagAsync(tag, true, true);
            // Tags belonging to another kind of hardware are rejected with a toast naming what the
            // tag belongs to.
            if (accessor.HasUnexpectedKind(TaggedHardwareKind.Bolt))
            {
                AppControl.SetToast(Strings.common_tracability_tag, accessor.ToTagBelongsToMessage(), InfoBarSeverity.Error);
                return;
            }

            var boltCandidate = accessor.GetItem<BoltReadDto>();
            // A tag with no bolt attached is ignored without a message.
            if (boltCandidate is null)
                return;

            BoltReadDto? bolt;
            if (boltCandidate.ArchivedAt.HasValue)
            {
                AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_bolt_warning, InfoBarSeverity.Error);
                return ;
            }

            // The tag lookup result supplies only the Id; the bolt used for measurement is
            // reloaded through GetBoltV2Async. If that yields null, UseBoltForMeasurementAsync
            // does nothing.
            bolt = await DataContext.Instance.TaggedHardwareApi(HttpStatusCode.NotFound, HttpStatusCode.NoContent)
                .GetBoltV2Async(boltCandidate.Id, TenantContext.Instance.CurrentOrganization.Id, null, true)
                ;
            await UseBoltForMeasurementAsync(bolt!, tag);
        }

        private async Task ContinueWithPreselectedBoltAsync()
        {
            if (_preselectedBoltConsumed)
                return;

            // Nothing preselected: returns without setting the flag, so a later call with inputs
            // set can still proceed.
            if (string.IsNullOrWhiteSpace(BoltId) && string.IsNullOrWhiteSpace(ScannedTag) && string.IsNullOrWhiteSpace(BoltObject?.Id))
                return;

            // Marked before any await, so the preselection counts as consumed even if a lookup
            // below fails or is rejected.
            _preselectedBoltConsumed = true;

            BoltReadDto? bolt = null;
            // Sources are tried in order BoltId, ScannedTag, BoltObject; a later source is used
            // only when the earlier ones produced no bolt.
            if (!string.IsNullOrWhiteSpace(BoltId))
            {
                bolt = await DataContext.Instance.TaggedHardwareApi(HttpStatusCode.NotFound, HttpStatusCode.NoContent)
                    .GetBoltV2Async(BoltId, TenantContext.Instance.CurrentOrganization.Id, null, true)
                    ;
            }

            if (bolt is null && !string.IsNullOrWhiteSpace(ScannedTag))
            {
                var accessor = await DataContext.Instance.GetTaggedHardwareByTagAsync(ScannedTag, true, true);
                if (accessor.HasUnexpectedKind(TaggedHardwareKind.Bolt))
                {
                    AppControl.SetToast(Strings.common_tracability_tag, accessor.ToTagBelongsToMessage(), InfoBarSeverity.Error);
                    return;
                }

                bolt = accessor.GetItem<BoltReadDto>();
                if (bolt is not null)
                {
                    if(!bolt.ArchivedAt.HasValue)
                    {
                        bolt = await DataContext.Instance.TaggedHardwareApi(HttpStatusCode.NotFound, HttpStatusCode.NoContent)
                            .GetBoltV2Async(bolt.Id, TenantContext.Instance.CurrentOrganization.Id, null, true)
                            ;
                    } 
                    else
                    {
                        AppControl.SetToast(Strings.common_tracability_tag, Strings.tag_lookup_archived_bolt_warning, InfoBarSeverity.Error);
                        return;
                    }
                }
            }

            // Fallback to the supplied BoltObject, which may itself be null, in which case
            // UseBoltForMeasurementAsync does nothing.
            bolt ??= BoltObject;

            // An explicit ScannedTag wins; otherwise the bolt's current tag, if any, is recorded.
            await UseBoltForMeasurementAsync(bolt!, ScannedTag ?? bolt?.CurrentTag?.TagId);
        }

        private async Task UseBoltForMeasurementAsync(BoltReadDto? existingBolt, string? tag)
        {
            // A null bolt produces neither an action nor a message.
            if (existingBolt is not null)
            {
                // A bolt outside a bolt connection or without an active reference cannot be
                // measured; each case shows an error toast and leaves the current selection
                // untouched.
                if (existingBolt.Assignment?.BoltConnection is null)
                {
                    AppControl.SetToast(Strings.common_bolt, Strings.bolt_measure_not_in_bolt_connection, InfoBarSeverity.Error);
                    return;
                }

                if (existingBolt.ActiveReferenceMeasurement is null)
                {
                    AppControl.SetToast(Strings.common_bolt, Strings.bolt_measure_no_reference_measurment, InfoBarSeverity.Error);
                    return;
                }

                // Order matters: Reference must be set before AttachHistory, which matches history
                // items against Reference.Id and reuses that instance.
                Settings = CreateSettingsFromActiveReference(existingBolt, Settings);
                Reference = CreateReference(existingBolt);
                AttachHistory(existingBolt);
                ScannedTag = tag;
                BoltId = existingBolt.Id;
                BoltObject = existingBolt;
                var boltFrequency = existingBolt.Diameter;
                // A mismatch does not block measuring; it only adds the confirmation dialog below.
                var isValid = SensorBoltValidation.IsMatch(Calibration.SensorSize, Calibration.SensorFrequency, boltFrequency.ToString());

                var constraints = (await DataContext.Instance.StructureApi(HttpStatusCode.NotFound)
                    .GetBoltConnectionV2Async(existingBolt.Assignment.BoltConnection, TenantContext.Instance.CurrentOrganization.Id))
                    ?.BoltConstraints;

                // A missing or zero value in any of the three fields discards all constraints,
                // e.g. min 40, max 0, spring 1.2 gives null.
                if (constraints is not null && constraints.PretensionForceMinKn is not null && constraints.PretensionForceMaxKn is not null && constraints.SpringConstantKnMm is not null && constraints.PretensionForceMinKn.Value != 0 && constraints.PretensionForceMaxKn.Value != 0 && constraints.SpringConstantKnMm.Value != 0)
                    HardwareCollectionConstraints = constraints;
                else
                    HardwareCollectionConstraints = null;
                          
                // Constraints are resolved before branching so both the direct and the dialog path
                // carry them into the flow model.
                if (isValid)
                {
                    GoToNextFlow();
                }
                else
                {
                    AppControl.ShowDialog(Strings.batch_information_bolt_sensor_mismatch_title, GoToNextFlow);
                }
            }
        }

        private void AttachHistory(BoltReadDto bolt)
        {
            var _ = bolt.ActiveReferenceMeasurement;
            var list = new List<MultiMaxReferenceViewModel>();
            if (bolt.MeasurementHistory.Count != 0)
            {
                foreach (var item in bolt.MeasurementHistory)
                {
                    // The history entry that is the active reference reuses the Reference
                    // instance, so History holds the same object rather than a copy; Reference
                    // must be non-null here.
                    if (item.Id == this.Reference!.Id)
                    {
                        list.Add(this.Reference);
                    }
                    else
                    {
                        var newMmRef = new MultiMaxReferenceViewModel();

                        SetReference(bolt, newMmRef, item);

                        list.Add(newMmRef);
                    }

                }
            }
            // Sorted ascending by MeasuredAt; an empty history gives an empty History list.
            Reference.History = [.. list.OrderBy(x => x.MeasuredAt)];
        }
        /// <summary>
        /// SensorOffsetNs and Material carry over from the previous bolt's settings (null the first
        /// time); everything else comes from the active reference's recorded settings. Polarity
        /// true maps to 1, false to -1, and Threshold is truncated, e.g. 12.8 becomes 12.
        /// </summary>
        private static MultiMaxSettingsViewModel CreateSettingsFromActiveReference(BoltReadDto bolt, MultiMaxSettingsViewModel? sessionSettings)
        {
            var activeReference = bolt.ActiveReferenceMeasurement!;
            return new MultiMaxSettingsViewModel()
            {
                SensorOffsetNs = sessionSettings?.SensorOffsetNs,
                Material = sessionSettings?.Material,
                Polarity = activeReference.ReadingData.Settings.Polarity ? 1 : -1,
                ApxLength = bolt.ApxTotalLengthMm,
                Delay = activeReference.ReadingData.Settings.DelayMm,
                Width = activeReference.ReadingData.Settings.RangeMm,
                Threshold = (int)activeReference.ReadingData.Settings.Threshold,
                Gate = activeReference.ReadingData.Settings.GateMm,
                Gain = activeReference.ReadingData.Settings.Gain
            };
        }

        private static MultiMaxReferenceViewModel CreateReference(BoltReadDto bolt)
        {
            var referenceResult = new MultiMaxReferenceViewModel();

            SetReference(bolt, referenceResult);

            return referenceResult;
        }

        private static void SetReference(BoltReadDto bolt, MultiMaxReferenceViewModel multiMaxReferenceViewModel, MeasurementRecordReadDto? measurementRecordReadDto = null)
        {
            // Without a record the active reference is the source, so callers must ensure it is
            // not null.
            var referenceTarget = measurementRecordReadDto ?? bolt.ActiveReferenceMeasurement!;
            multiMaxReferenceViewModel.CalculatedLength = GetReferenceCalculatedLength(bolt, referenceTarget);
            // The waveform is offset-adjusted using the bolt material's temperature coefficient.
            multiMaxReferenceViewModel.Graph = referenceTarget.GetWaveformOffsetAdjusted(bolt.MaterialFactors.TempCoef);
            multiMaxReferenceViewModel.Trigger = referenceTarget.GetTriggerPointOffsetAdjusted();
            multiMaxReferenceViewModel.Temperature = referenceTarget.Normalized.TemperatureC;
            multiMaxReferenceViewModel.MeasuredAt = referenceTarget.MeasuredAt;
            multiMaxReferenceViewModel.Type = referenceTarget.Type;
            multiMaxReferenceViewModel.Id = referenceTarget.Id;
        }

        private static double GetReferenceCalculatedLength(BoltReadDto bolt, MeasurementRecordReadDto referenceTarget)
        {
            // Only Elongation records store an offset relative to another measurement; all other
            // types already hold an absolute length.
            if (referenceTarget.Type != MeasurementType.Elongation)
                return referenceTarget.Normalized.ResultMm;

            // The base is the active reference when its Id matches BasedOnMeasurement, otherwise a
            // Reference record from history with that Id. When neither matches, the active
            // reference is used as the base.
            var referenceMeasurement = bolt.ActiveReferenceMeasurement?.Id == referenceTarget.BasedOnMeasurement
                ? bolt.ActiveReferenceMeasurement
                : bolt.MeasurementHistory?.FirstOrDefault(
                    measurement => measurement.Id == referenceTarget.BasedOnMeasurement &&
                    measurement.Type == MeasurementType.Reference);

            // Example: a base ResultMm of 120.00 and an elongation ResultMm of 0.35 give 120.35.
            return (referenceMeasurement ?? bolt.ActiveReferenceMeasurement)!.Normalized.ResultMm + referenceTarget.Normalized.ResultMm;
        }

        private void GoToNextFlow()
        {
            // The flow model is built before the selection is cleared, since clearing nulls
            // BoltId, BoltObject and the constraints the model copies.
            var flowModel = CreateMeasurementLoopFlowModel();

            ClearSelectedBoltForNextScan();

            FlowManager.Instance.StartFlow(new MeasureBoltLoopFlow(flowModel, (returnFlowModel) =>
            {
                // Runs when the loop flow returns: copies existing activities into a list one
                // longer and writes the returned bolt's summary into the last slot, e.g. 2 prior
                // entries give 3 items with the new summary at index 2.
                var activities = FlowActivities ?? [];
                var updatedActivities = new List<BoltReadDto>(1 + activities.Count); 
                // SetCount makes the slots addressable through the span; capacity was reserved
                // above, so no reallocation occurs.
                CollectionsMarshal.SetCount(updatedActivities, 1 + activities.Count);

                var values = CollectionsMarshal.AsSpan(updatedActivities);
                var activitiesSpan = CollectionsMarshal.AsSpan(activities);
                var activityIndex = 0;

                // The range ends at the old length and advances activityIndex to it, so the next
                // write targets the slot right after the copied items.
                activitiesSpan.CopyTo(values[activityIndex..(activityIndex += activitiesSpan.Length)]);

                values[activityIndex] = BoltActivityHelper.ToActivitySummary(returnFlowModel.BoltObject);

                // Assigning a new list instance instead of adding to the old one lets the
                // generated setter see a changed value and raise change notification.
                FlowActivities = updatedActivities;
            }));
        }

        private MeasureBoltFlowModel CreateMeasurementLoopFlowModel()
        {
            return new MeasureBoltFlowModel
            {
                Calibration = Calibration,
                Settings = Settings,
                Reference = Reference,
                HardwareCollectionConstraints = HardwareCollectionConstraints,
                BoltId = BoltId,
                BoltObject = BoltObject,
            };
        }

        /// <summary>
        /// Clears only per-bolt state; Calibration, Settings, Reference and FlowActivities survive,
        /// and Settings later supplies the carried-over offset and material.
        /// </summary>
        private void ClearSelectedBoltForNextScan()
        {
            BoltId = null;
            ScannedTag = null;
            BoltObject = null;
            HardwareCollectionConstraints = null;
        }

        [RelayCommand]
        private void Abort()
        {
            // Navigation to the dashboard and the closing toast are placed in the dialog's
            // callback.
            AppControl.ShowDialog(Strings.bolt_measure_end, () =>
            {
                AppControl.NavigateTo<DashboardPage>(null, true);
                AppControl.SetToast(Strings.common_bolt, Strings.bolt_measure_ended, InfoBarSeverity.Informational);
            });
        }
    }
}
