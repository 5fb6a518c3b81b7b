/// <summary>
/// Enumerates tween kinds, with all at 0 followed by seven specific kinds.
/// </summary>
public enum iTweenFSMType
{
	all = 0,
	move = 1,
	rotate = 2,
	scale = 3,
	shake = 4,
	position = 5,
	value = 6,
	look = 7
}
