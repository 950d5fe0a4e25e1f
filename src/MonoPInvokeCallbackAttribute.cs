/*
 * Attribute whose constructor accepts a Type but stores nothing; only its presence on a member
 * carries meaning.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) {
    }
}
