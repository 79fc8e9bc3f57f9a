/*
 * Declares serializable culling enums in matching pairs. Each _Auto enum repeats its partner's
 * names and values. They cover camera handling outside all areas and per-group show or hide
 * choices.
 */
using System;

[Serializable]
public enum CullingCameraOption_OutsideAllAreas {
	PrintErrorHideAllGroups = 0,
	PrintErrorShowAllGroups = 1,
	HideAllGroups = 2,
	ShowAllGroups = 3,
}

[Serializable]
public enum CullingCameraOption_OutsideAllAreas_Auto {
	PrintErrorHideAllGroups = 0,
	PrintErrorShowAllGroups = 1,
	HideAllGroups = 2,
	ShowAllGroups = 3,
}

[Serializable]
public enum CullingOptions {
	_ = 0,
	Show = 1,
	AlwaysHide = 2,
}

[Serializable]
public enum CullingOptions_Auto {
	_ = 0,
	Show = 1,
	AlwaysHide = 2,
}
