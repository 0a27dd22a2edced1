/*
 * Declares an attribute that takes a type, but its constructor ignores that argument and stores
 * nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {

    public MonoPInvokeCallbackAttribute(Type type) {
    }
}
