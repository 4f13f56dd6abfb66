/*
 * Attribute that takes a Type and keeps it in a private field.
 */
namespace WebRtcCSharp {
  using System;

  public class MonoPInvokeCallbackAttribute : System.Attribute {
    private Type type;
    public MonoPInvokeCallbackAttribute(Type t) { type = t; }
  }
}
