/*
 * Enumerates three kinds of change a caller can choose between.
 */
namespace Search.Net.Util
{
	public enum Moviment
	{
		Insert, Update, Delete
	}

}
