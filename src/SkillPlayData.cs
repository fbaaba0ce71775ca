public class SkillPlayData
{
	public float recastTimer;
}
