/*
 * Adapts the serial gauge service to two model ids and turns MultiMaxCommand values into command
 * strings before passing them to the base request methods. Nearly every call runs inside
 * ExecuteWithBufferClearAsync. If the inner call throws, that wrapper sends CLEAR to the device
 * and then rethrows, unless SuppressErrors is set. Batch calls first build every string with
 * BuildCommandStrings, so one bad entry fails the whole batch before anything is written.
 * TrySetAsync is the exception: it goes straight to the base and swallows failures there.
 */
using Microsoft.UI.Dispatching;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Hardware
{
    public class MultiMaxService : SerialGaugeService
    {
        /// <summary>
        /// Model ids accepted by IsSupportedModel. They match the Max II and Multi Max entries of
        /// the base's model-name table.
        /// </summary>
        const int MaxIIModelId = 34;
        const int MultiMaxModelId = 74;

        /// <summary>
        /// When true, a failed call is rethrown without first sending CLEAR to the device.
        /// </summary>
        public bool SuppressErrors = false;

        public MultiMaxService(DispatcherQueue ui)
            : base(ui)
        {
        }

        protected override bool IsSupportedModel(int modelId, string modelName)
        {

            return modelId == MaxIIModelId || modelId == MultiMaxModelId;
        }

        /// <summary>
        /// Replacement pairs rewrite the raw reply before it is converted to T. For example, the
        /// pair ("1", true) turns a reply of 1 into "True", which then converts to true.
        /// </summary>
        public async Task<T> GetAsync<T>(MultiMaxCommand command, object attribute, params KeyValuePair<string, T>[] replacementValues)
        {
            return await ExecuteWithBufferClearAsync(() => {

                return GetAsync(command.GetCommandString(attribute), replacementValues);
            });
        }

        public async Task<T> GetAsync<T>(MultiMaxCommand command, params object[] attributes)
        {
            return await ExecuteWithBufferClearAsync(() => {

                return GetAsync<T>(command.GetCommandString(attributes));
            });
        }

        /// <summary>
        /// An empty or null batch returns an empty array without touching the port. Otherwise the
        /// responses are index-aligned with the commands.
        /// </summary>
        public async Task<string[]> GetMultipleAsync(params CommandArgument[] commands)
        {
            return await ExecuteWithBufferClearAsync(async () =>
            {
                if (commands == null || commands.Length == 0)
                    return Array.Empty<string>();

                var commandStrings = BuildCommandStrings(commands);

                return await base.GetMultipleAsync(commandStrings);
            });
        }

        public async Task<string> SetAsync(MultiMaxCommand command, params object[] attributes)
        {
            return await ExecuteWithBufferClearAsync(() => {

                return GetAsync<string>(command.GetCommandString(attributes));
            });
        }

        public async Task SetMultipleAsync(params CommandArgument[] commands)
        {
            await ExecuteWithBufferClearAsync(async () =>
            {
                if (commands == null || commands.Length == 0)
                    return;

                var commandStrings = BuildCommandStrings(commands);

                await base.SetMultipleAsync(commandStrings);
            });
        }

        /// <summary>
        /// Not wrapped in the buffer-clear path, because the base TrySetAsync already returns an
        /// empty string on any failure.
        /// </summary>
        public async Task<string> TrySetAsync(MultiMaxCommand command, params object[] attributes)
        {
            return await TrySetAsync(command.GetCommandString(attributes));
        }

        public async Task<byte[]> GetBytesAsync(MultiMaxCommand command, params object[] attributes)
        {
            return await ExecuteWithBufferClearAsync(() => {

                return GetBytesAsync(command.GetCommandString(attributes));
            });
        }

        /// <summary>
        /// Ends only when the base loop is cancelled or a read throws. The float cooldown is
        /// widened to the base's double seconds, and the loop's T is byte[].
        /// </summary>
        public async Task GetBytesContinuouslyAsync(MultiMaxCommand command, Func<byte[], Task> onResponseAsync, float cooldown = 0)
        {
            await ExecuteWithBufferClearAsync(() => {

                return GetContinuouslyAsync(command.GetCommandString(), onResponseAsync, cooldown);
            });
        }

        /// <summary>
        /// Fails fast on a null entry or an entry with no Command. An entry with a null Argument
        /// uses the argument-free command string.
        /// </summary>
        static string[] BuildCommandStrings(CommandArgument[] commands)
        {
            var commandStrings = new string[commands.Length];

            for (int i = 0; i < commands.Length; i++)
            {
                var item = commands[i];

                if (item == null)
                    throw new ArgumentNullException(nameof(commands), $"Command at index {i} is null.");

                var value = item;

                if (!value.Command.HasValue)
                    throw new ArgumentException($"Command is required at index {i}.", nameof(commands));

                commandStrings[i] = value.Argument == null
                    ? value.Command.Value.GetCommandString()
                    : value.Command.Value.GetCommandString(value.Argument);
            }

            return commandStrings;
        }

        /// <summary>
        /// By the time this catch runs, the base call has already released the I/O lock in its own
        /// finally, so TryClearBuffer can take the lock to send CLEAR. Any exception triggers the
        /// clear, including argument errors from BuildCommandStrings.
        /// </summary>
        async Task<T> ExecuteWithBufferClearAsync<T>(Func<Task<T>> operation)
        {
            try
            {
                return await operation();
            }
            catch
            {
                if (!SuppressErrors)
                    await TryClearBuffer();

                throw;
            }
        }

        /// <summary>
        /// Adapts a void operation to the generic overload. The true result is discarded.
        /// </summary>
        async Task ExecuteWithBufferClearAsync(Func<Task> operation)
        {
            await ExecuteWithBufferClearAsync(async () =>
            {
                await operation();
                return true;
            });
        }
    }
}
