/// <summary>
/// Declares the integer-backed option sets used across the program: component targets, central
/// target filters, direction, folder load destination and mode, a step sequence, projection size,
/// and flash message position and type. Each set starts with a zero member, so a field left at its
/// default reads as undefined or auto.
/// </summary>
[System.Serializable]
public enum AddCompTo {
	undefined = 0,
	indicatedPag = 1,
	hotcomp = 2,
	states = 3,
}
/// <summary>
/// Unity stores serializable enum fields by their integer, so changing an explicit number changes
/// what already-saved values read as.
/// </summary>
[System.Serializable]
public enum CentralTarget {
	auto = 0,
	onlyone = 1,
	selected = 2,
	unselected = 3,
	similar = 4,
	unsimilar = 5,
	infrustrum = 6,
	notinfustrum = 7,
	visible = 8,
	notvisible = 9,
	all = 10,
}
public enum ChangeIFDir {
	undefined = 0,
	right = 1,
	left = 2,
}
public enum LoadFolderDestiny {
	undefined = 0,
	SelectedFolder = 1,
	SelecteShortCutsFolder = 2,
}
[System.Serializable]
public enum LoadFolderMode {
	undefined = 0,
	Download_VF = 1,
	Download_VF_ForSavingPag = 2,
	Download_VF_PAGS = 3,
}
public enum PPStep {
	undefined = 0,
	entrance = 1,
	doing_donation = 2,
	checking_details = 3,
	waiting_to_manual_confirm = 4,
	doing_corfimation = 5,
	success = 6,
}
public enum ProjectionSize {
	undefined = 0,
	x1 = 1,
	x2 = 2,
	x3 = 3,
	x4 = 4,
}
[System.Serializable]
public enum flashpos {
	undefined = 0,
	top = 1,
	center = 2,
	bottom = 3,
}
[System.Serializable]
public enum flashtype {
	undefined = 0,
	inf = 1,
	warning = 2,
	error = 3,
}
