/*
 * Shared LitJson types: parser position conditions, the kinds of JSON value, delegates that export
 * to a JsonWriter, import from one type to another or create IJsonWrapper objects, and per-member
 * reflection metadata.
 */
using System;
using System.Reflection;

namespace LitJson {

	internal enum Condition {
		InArray = 0,
		InObject = 1,
		NotAProperty = 2,
		Property = 3,
		Value = 4,
	}

	internal delegate void ExporterFunc(object obj, JsonWriter writer);
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

	internal delegate object ImporterFunc(object input);
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	public enum JsonType {
		None = 0,
		Object = 1,
		Array = 2,
		String = 3,
		Int = 4,
		Long = 5,
		Single = 6,
		Double = 7,
		Boolean = 8,
	}

	internal struct PropertyMetadata {
		public MemberInfo Info;
		public bool IsField;
		public Type Type;
	}

	public delegate IJsonWrapper WrapperFactory();
}
