/*
 * An attribute whose constructor takes a Type and ignores it, so it only marks the code it is
 * applied to and keeps no data.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
  public MonoPInvokeCallbackAttribute(Type type)
  {
  }
}
