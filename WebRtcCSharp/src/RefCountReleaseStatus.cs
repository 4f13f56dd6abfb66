/*
 * Result of releasing a reference: either the last one was dropped (zero) or others remain.
 */
namespace WebRtcCSharp {
public enum RefCountReleaseStatus {
  kDroppedLastRef = 0,
  kOtherRefsRemained
}

}
