/*
 * Declares the pick modes and kinds for audio sub-items, plus two small interfaces: one returns a
 * registered base class Type, the other exposes a singleton flag.
 */
using System;

public enum AudioPickSubItemMode {
	Disabled = 0,
	Random = 1,
	RandomNotSameTwice = 2,
	Sequence = 3,
	SequenceWithRandomStart = 4,
	AllSimultaneously = 5,
	TwoSimultaneously = 6,
	StartLoopSequenceWithFirst = 7,
}

public enum AudioSubItemType {
	Clip = 0,
	Item = 1,
}

public interface IRegisteredComponent {
	Type GetRegisteredComponentBaseClassType();
}

internal interface ISingletonMonoBehaviour {
	bool isSingletonObject { get; }
}
