/*
 * Carries no state; Clone simply returns a new empty instance.
 */
namespace be.cyladex.nbtbase.classes
{
	public class TTOutputInfo
	{
		public TTOutputInfo Clone()
		{
			return new TTOutputInfo();
		}
	}
}
