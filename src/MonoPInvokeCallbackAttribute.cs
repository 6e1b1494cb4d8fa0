/*
 * Attribute taking a type argument that its constructor ignores; it stores nothing.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	
	public MonoPInvokeCallbackAttribute(System.Type type)
	{}
}
