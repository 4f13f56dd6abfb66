/*
 * The two SDP semantics choices, with Plan B as zero and Unified Plan as one.
 */
namespace WebRtcCSharp {
public enum SdpSemantics {
  kPlanB = 0,
  kUnifiedPlan,
}

}
