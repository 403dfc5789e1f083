/*
 * Exception raised when an outbox save fails or a queue run stops on an unresolved item.
 */
namespace BRALEREX.ElneRa.Offline.Exceptions;

public class FailedOfflineSync : Exception;
