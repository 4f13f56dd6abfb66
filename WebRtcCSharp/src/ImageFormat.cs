/*
 * Pixel layout codes, with kUnknown fixed at zero and the rest counting upward.
 */
namespace WebRtcCSharp {
public enum ImageFormat {
  kUnknown = 0,
  kI420,
  kRGB24,
  kARGB,
  kBGRA,
  kABGR
}

}
