/*
 * Raised when an outbox operation targets an item other than the current queue head.
 */
namespace BRALEREX.ElneRa.Offline.Exceptions;

public class InvalidQueueItemException : Exception;
