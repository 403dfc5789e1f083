/*
 * A view model for a MultiMax device: it holds observable settings, calibration values, sensor
 * info and measurement readouts, and turns property changes into device commands. When a property
 * changes, a caller passes its name to ConvertPropertyChangedToCommandValue or
 * TryConvertPropertyChangedToCommandValue. These gate on the CanSetToMultiMax attribute, read the
 * current value as text, and map the name to a MultiMaxCommand. If an enum type with the
 * property's name exists, the value is sent as that enum's integer; otherwise it is sent as the
 * normalized text. Changing Velocity also recomputes RangeStep.
 */
using System;
using ElneRa_Components.Attributes;
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Shared.Helpers;

namespace BRALEREX.ElneRa.Hardware.ViewModels
{
    public partial class MultiMaxHardwareViewModel : ObservableObject
    {
        private const double RangeSampleRate = 96.0;
        /// <summary>
        /// RangeStep starts at this value, and OnVelocityChanged falls back to it when the velocity
        /// is not usable.
        /// </summary>
        private const double DefaultRangeStep = 7.673;

        // ── Measurement ──────────────────────────────────────────────────────
        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Delay { get; set; }

        /// <summary>
        /// Properties marked CanSetToMultiMax are the ones expected to pass the HasCanSetToMultiMax
        /// gate in TryConvertPropertyChangedToCommandValue; unmarked ones such as Temp, RangeStep
        /// and the readouts are meant to stay local.
        /// </summary>
        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Range { get; set; }

        /// <summary>
        /// This value is derived from Velocity by OnVelocityChanged rather than sent to the device.
        /// </summary>
        [ObservableProperty]
        public partial double RangeStep { get; set; } = DefaultRangeStep;

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double ApproxLen { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string? Polarity { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Gate1 { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial int Thresh1 { get; set; }

        [ObservableProperty]
        public partial double Temp { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Gain { get; set; }

        [ObservableProperty]
        public partial string Message { get; set; } = string.Empty;

        // ── Material / Calibration ──────────────────────────────────────────
        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string? CalMode { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double CalZero { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Callen { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double CalVelo { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string Units { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string Material { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Velocity { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double Stress { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial double TempCoef { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string Quantity { get; set; }

        // ── Sensor ──────────────────────────────────────────────────────────
        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string PWidth { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string PVolt { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string Digitizer { get; set; }

        [ObservableProperty]
        [property: CanSetToMultiMax]
        public partial string Rev { get; set; }

        [ObservableProperty]
        public partial string About { get; set; }

        [ObservableProperty]
        public partial string SN { get; set; }

        // ── Readout ─────────────────────────────────────────────────────────
        [ObservableProperty]
        public partial double CalculatedLength { get; set; }

        [ObservableProperty]
        public partial ElneRaMath.Vector2Point[]? GraphData { get; set; }

        [ObservableProperty]
        public partial double MeasuredTimeInNS { get; set; }

        [ObservableProperty]
        public partial ElneRaMath.Vector2Point[]? TriggerPoint { get; set; }

        [ObservableProperty]
        public partial string? GraphBase64 { get; set; }

        [ObservableProperty]
        public partial double CalculatedLengthTemp { get; set; }

        [ObservableProperty]
        public partial double CalculatedPretensionForce { get; set; }

        [ObservableProperty]
        public partial double SensorOffsetLengthMm { get; set; }

        [ObservableProperty]
        public partial bool MeasurementIsValid { get; set; }

        [ObservableProperty]
        public partial double ZeroX { get; set; }

        [ObservableProperty]
        public partial byte[]? RawGraphData { get; set; }

        [ObservableProperty]
        public partial double OverlayThreshold { get; set; }

        [ObservableProperty]
        public partial double OverlayZeroX { get; set; }

        [ObservableProperty]
        public partial double OverlayStart { get; set; }

        [ObservableProperty]
        public partial double OverlayStop { get; set; }

        [ObservableProperty]
        public partial double OverlayFlank { get; set; }

        // ── Raises a change notification for the given property ─────────────
        public void ForceChange<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
        {
            // Accepts a plain member access, or a member access wrapped in a unary conversion
            // (such as the boxing a compiler adds when T is object). Any other lambda body throws
            // ArgumentException.
            System.Linq.Expressions.MemberExpression memberExpression =
                propertyExpression.Body as System.Linq.Expressions.MemberExpression ??
                ((propertyExpression.Body as System.Linq.Expressions.UnaryExpression)?.Operand
                    as System.Linq.Expressions.MemberExpression)
                ?? throw new ArgumentException(
                    "Not a member expression", nameof(propertyExpression));
            // For example, ForceChange(() => Gain) raises PropertyChanged for "Gain" even though
            // the value did not change.
            OnPropertyChanged(memberExpression.Member.Name);
        }

        public void ConvertPropertyChangedToCommandValue(
            string propertyName,
            Action<MultiMaxCommand, object?, object?> onConverted)
        {
            // The callback is checked before any conversion, so a null callback throws even when
            // the property would not convert.
            if (onConverted is null)
            {
                throw new ArgumentNullException(nameof(onConverted));
            }

            // The callback runs only when the conversion succeeds; on failure nothing is reported
            // to the caller.
            if (TryConvertPropertyChangedToCommandValue(
                propertyName,
                out MultiMaxCommand command,
                out object? commandValue,
                out object? originalValue))
            {
                onConverted(command, commandValue, originalValue);
            }
        }

        public bool TryConvertPropertyChangedToCommandValue(
            string propertyName,
            out MultiMaxCommand command,
            out object? value,
            out object? originalValue)
        {
            // The out values are set up front because every early return must leave them assigned;
            // on failure, callers should ignore command, since it then holds Alarm1.
            command = MultiMaxCommand.Alarm1;
            value = null;
            originalValue = null;

            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return false;
            }

            if (!AttributeHelpers.HasCanSetToMultiMax(this, propertyName))
            {
                return false;
            }

            string? rawValue = BRALEREX.ElneRa.Shared.Helpers.PropertyChanged.GetPropertyChangedValue(this, propertyName);
            // An empty or whitespace value sends nothing, so clearing a text field never produces
            // a command.
            if (string.IsNullOrWhiteSpace(rawValue))
            {
                return false;
            }

            // A decimal comma becomes a point, so "1,5" is sent as "1.5" whatever the UI culture
            // produced.
            string normalizedValue = rawValue.Replace(",", ".");
            // The enum lookup uses the property name, so each CanSetToMultiMax property is
            // expected to match a MultiMaxCommand name or description.
            MultiMaxCommand uartCommand =
                Enums.GetEnumValueFromNameOrDescription<MultiMaxCommand>(propertyName);

            Type? enumType = TryFindEnumForProperty(propertyName);
            if (enumType is not null)
            {
                // Enum.Parse throws when normalizedValue matches no member name or number, so an
                // enum-backed property must hold a valid member.
                object enumValue = Enum.Parse(enumType, normalizedValue);
                command = uartCommand;
                // The device receives the enum's integer, while originalValue keeps the text for
                // display or logging; for example, a member with value 2 is sent as 2.
                value = (int)enumValue;
                originalValue = normalizedValue;
                return true;
            }

            command = uartCommand;
            // Non-enum values, numbers included, are passed on as the normalized string with no
            // numeric parsing.
            value = normalizedValue;
            originalValue = normalizedValue;
            return true;
        }

        public Type? TryFindEnumForProperty(string propertyName)
        {
            // The lookup looks for a type named exactly like the property in the Interfaces
            // namespace of the named assembly. Type.GetType returns null when no such type exists,
            // which sends the caller down the plain-string path.
            return Type.GetType(
                $"BRALEREX.ElneRa.Hardware.Interfaces.{propertyName}, BRALEREX.ElneRa.Hardware, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
        }

        /// <summary>
        /// This is the generated hook that runs after Velocity changes, so every new velocity
        /// updates RangeStep and raises its own change notification.
        /// </summary>
        partial void OnVelocityChanged(double value)
        {
            // NaN, infinity, zero and negative velocities would give a meaningless step, so
            // RangeStep is reset to the default instead.
            if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0.0)
            {
                RangeStep = DefaultRangeStep;
                return;
            }
            // The result is rounded to four decimals; for example, 5920 / 768 = 7.708333…, which
            // is stored as 7.7083.
            RangeStep = Math.Round(value / 768.0, 4);
        }
    }
}
