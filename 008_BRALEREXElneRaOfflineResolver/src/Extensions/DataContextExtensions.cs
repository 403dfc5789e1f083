/*
 * Provides tag lookup and device registration helpers on DataContext, always scoped to
 * TenantContext's current organization. CheckTag builds on GetTaggedHardwareByTagAsync and
 * converts its polymorphic result into a typed item through GetItem. SetDevice looks the machine
 * up by its hardware id, then either creates or patches the device record.
 */
using ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;
using System.Net;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.OfflineResolver.Extensions;

public static class DataContextExtensions
{
    /// <summary>
    /// Returns the concrete DTO type, its id and the item itself. The result is null when the
    /// lookup returns nothing, when the item cannot be converted, or when the kind is not one of
    /// the three handled.
    /// </summary>
    public static async Task<(Type type, string id, object item)?> CheckTag(
        this DataContext context,
        string tag,
        bool? includeArchived = default,
        bool? showNotFoundToast = true)
    {
        var result = await context.GetTaggedHardwareByTagAsync(tag, includeArchived, showNotFoundToast).ConfigureAwait(false);
        if (result == null) return null;

        // Each branch converts the untyped lookup item into the DTO matching its reported kind.
        if (result.Kind == TaggedHardwareKind.CalibrationRod)
        {
            var item = result.GetItem<CalibrationRodReadDto>();
            return item == null ? null : (typeof(CalibrationRodReadDto), item.Id, item);
        }

        if (result.Kind == TaggedHardwareKind.Sensor)
        {
            var item = result.GetItem<SensorReadDto>();
            return item == null ? null : (typeof(SensorReadDto), item.Id, item);
        }

        if (result.Kind == TaggedHardwareKind.Bolt)
        {
            var item = result.GetItem<BoltReadDto>();
            return item == null ? null : (typeof(BoltReadDto), item.Id, item);
        }

        return null;
    }

    public static Task<TaggedHardwareLookupByTagReadDto?> GetTaggedHardwareByTagAsync(
        this DataContext context,
        string tag,
        bool? includeArchived = default,
        bool? showNotFoundToast = true)
    {
        // Only an explicit true keeps NotFound out of the allowed list. Null or false allow both
        // NotFound and NoContent.
        var allowedStatuses = showNotFoundToast.HasValue && showNotFoundToast.Value
            ? new[] { HttpStatusCode.NoContent }
            : new[] { HttpStatusCode.NotFound, HttpStatusCode.NoContent };

        // CurrentOrganization must already be set, because its Id is read directly.
        return context.TaggedHardwareApi(allowedStatuses)
            .GetTaggedHardwareByTagV2Async(tag, TenantContext.Instance.CurrentOrganization.Id, includeArchived);
    }

    /// <summary>
    /// Registers this machine for the current organization if no device exists, otherwise updates
    /// its versions, and returns the device id; empty when the organization refuses the device.
    /// </summary>
    public static async Task<string> SetDevice(this DataContext context, string mmSerialNumber)
    {
        var machineId = HardwareInfo.GetMachineId();
        var manufacturer = HardwareInfo.GetManufacturerAndModel();
        // Lookup and creation share one client that accepts NotFound, Unauthorized and Forbidden.
        var api = context.TaggedHardwareApi(new[]
        {
            HttpStatusCode.NotFound,
            HttpStatusCode.Unauthorized,
            HttpStatusCode.Forbidden
        });
        var device = await api.GetDeviceByMachineIdV2Async(machineId, TenantContext.Instance.CurrentOrganization.Id);
        // A missing device and a device without an id both become the empty string, which routes
        // to the registration branch.
        var deviceId = device?.Id ?? "";
        var curVersion = Installation.GetCurrentVersion();
        if (string.IsNullOrEmpty(deviceId))
        {
            // Yields the new device id, or the empty string when creation returns nothing. An
            // empty serial number is sent as null.
            return (await api.CreateDeviceV2Async(TenantContext.Instance.CurrentOrganization.Id,
                new DeviceSelfRegisterDto
                {
                    HardwareVersion = "1.0.0",
                    SoftwareVersion = curVersion,
                    MachineType = manufacturer,
                    MachineId = machineId,
                    MultiMaxSerialNo = string.IsNullOrEmpty(mmSerialNumber) ? null : mmSerialNumber
                }))?.Id ?? "";
        }
        else
        {
            // The patch result is ignored, and the existing id is returned afterwards.
            await api.UpdateVersionsV2Async(deviceId, TenantContext.Instance.CurrentOrganization.Id,
                new DeviceVersionPatchDto
                {
                    HardwareVersion = "1.0.0",
                    SoftwareVersion = curVersion,
                    MultiMaxSerialNo = string.IsNullOrEmpty(mmSerialNumber) ? null : mmSerialNumber
                });
        }

        return deviceId;
    }
}
