/*
 * Parameterless exception type that adds nothing beyond what Exception itself provides.
 */
namespace BRALEREX.ElneRa.Offline.Exceptions;

public class FailedToPutInQueue : Exception;
