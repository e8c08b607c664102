/// <summary>
/// The four parts on the upgrade page; the name is shown as the part's label.
/// </summary>
public enum LevelupPart
{
	Engine,
	Suspension,
	Tires,
	_4wd,
}
