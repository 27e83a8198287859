namespace MelreRex {
	/// <summary>
	/// Small general helpers.
	/// </summary>
	public static class Utils {
		/// <summary>
		/// Any value of the enum T, each equally likely.
		/// </summary>
		public static T GetRandomEnum<T>() {
			System.Array values = System.Enum.GetValues(typeof(T));
			return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
		}
	}
}
