/*
 * Severity levels in rising order, where INFO, WARNING and LERROR alias the LS_ values.
 */
namespace WebRtcCSharp {
public enum LoggingSeverity {
  LS_VERBOSE,
  LS_INFO,
  LS_WARNING,
  LS_ERROR,
  LS_NONE,
  INFO = LS_INFO,
  WARNING = LS_WARNING,
  LERROR = LS_ERROR
}

}
