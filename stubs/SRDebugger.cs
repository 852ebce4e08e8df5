// Stand-in for SRDebugger, the in-game debug panel that shows SROptions (not had here): the
// delegate of SROptions.PropertyChanged. The host plays the panel's part.
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
