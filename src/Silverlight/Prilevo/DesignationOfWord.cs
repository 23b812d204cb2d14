/*
 * Enumerates the two classifications a word can carry: good or bad.
 */
namespace Prilevo
{
	public enum DesignationOfWord
	{
		good = 0,
		bad = 1
	}
}
