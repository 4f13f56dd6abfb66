/*
 * Delegate that receives one log message, marshalled as an ANSI C string.
 */
namespace WebRtcCSharp {
using System.Runtime.InteropServices;

public delegate void LogCallback([MarshalAs(UnmanagedType.LPStr)]string msg);

}
