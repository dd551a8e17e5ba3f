using System;
using System.Collections;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TBALib.
	/// </summary>
	public class TBALib
	{
		/// <summary>
		/// Privater Konstruktor verhindert Instantiierung
		/// </summary>
		private TBALib()
		{
		}

		/// <summary>
		/// Prüfung ob alle Werte im BitArray auf true gesetzt sind.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		public static bool AreAllTrue(BitArray aBitArray)
		{
			// An empty array has no false bit, so this returns true.
			foreach (bool lBool in aBitArray)
			{
				if (!lBool)
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prüfung ob alle Werte im BitArray auf false gesetzt sind.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		public static bool AreAllFalse(BitArray aBitArray)
		{
			// An empty array also returns true here, so it counts as both all true and all false.
			foreach (bool lBool in aBitArray)
			{
				if (lBool)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Zählt wieviele True-Werte im BitArray enthalten sind.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		public static int CountTrue(BitArray aBitArray)
		{
			int lCount = 0;
			foreach (bool lBool in aBitArray)
			{
				if (lBool)
					++lCount;
			}
			return lCount;
		}

		/// <summary>
		/// Zählt wieviele False-Werte im BitArray enthalten sind.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		public static int CountFalse(BitArray aBitArray)
		{
			int lCount = 0;
			foreach (bool lBool in aBitArray)
			{
				if (!lBool)
					++lCount;
			}
			return lCount;
		}

		/// <summary>
		/// Liefert Index des ersten True-Wertes im BitArray.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		/// <returns>-1 oder Index</returns>
		public static int FirstIndexOfTrue(BitArray aBitArray)
		{
			// lIndex follows the foreach position; -1 comes back when no bit is true, including
			// for an empty array.
			int lIndex = 0;
			foreach (bool lBool in aBitArray)
			{
				if (lBool)
					return lIndex;
				++lIndex;
			}
			return -1;
		}

		/// <summary>
		/// Liefert Index des ersten False-Wertes im BitArray.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		/// <returns>-1 oder Index</returns>
		public static int FirstIndexOfFalse(BitArray aBitArray)
		{
			int lIndex = 0;
			foreach (bool lBool in aBitArray)
			{
				if (!lBool)
					return lIndex;
				++lIndex;
			}
			return -1;
		}


		/// <summary>
		/// Gibt lesbaren String für eine BitArray zurück.
		/// </summary>
		/// <param name="aBitArray">BitArray</param>
		/// <returns>Lesbarer String für BitArray</returns>
		public static string GetReadable(BitArray aBitArray)
		{
			// This is the only method here that accepts null; in the others a null array makes the
			// foreach throw.
			if (aBitArray == null)
				return "null";
			string lOutput = string.Empty;
			for (int i = 0; i < aBitArray.Length; ++i)
			{
				// A separator goes before every fifth bit, but never at the start: "_" at
				// multiples of ten, "-" otherwise. For example, twelve set bits give
				// "11111-11111_11".
				if (i % 5 == 0)
					if (lOutput != string.Empty)
						if (i % 10 == 0)
							lOutput += "_";
						else
							lOutput += "-";
				if (aBitArray[i])
					lOutput += "1";
				else
					lOutput += "0";
			}
			return lOutput;
		}

		/// <returns>true wenn eine und-Verknüpfung ein true ergibt (d.h. das an mindestens einer Position
		/// in beiden BitArrays ein True gesetzt ist)</returns>
		public static bool AndAny(BitArray aBitArray1, BitArray aBitArray2)
		{
			// Only aBitArray1.Length positions are checked, so aBitArray2 must be at least as long
			// or its indexer throws.
			for (int i = 0; i < aBitArray1.Length; ++i)
			{
				if (aBitArray1[i] && aBitArray2[i])
					return true;
			}
			return false;
		}

	}
}
