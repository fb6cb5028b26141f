// OverviewManager names the global modifier types GMod; every other file says GlobalModTypes.
global using GMod = GlobalModTypes;
