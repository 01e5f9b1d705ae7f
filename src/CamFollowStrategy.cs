/// <summary>
/// Camera follow modes; Scene gives Jump only to the Jump game mode's level.
/// </summary>
public enum CamFollowStrategy
{
	Normal,
	Jump
}
