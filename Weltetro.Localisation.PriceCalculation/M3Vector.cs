/*
 * Holds a price as three parallel decimal levels and does all arithmetic component by component.
 * Every operation goes through the two private _Map helpers, which apply one function to Min, Mid
 * and Max separately and return a new instance, so no operation changes its inputs. The implicit
 * conversion from decimal lets a scalar take part in any operator, and the Sum extension folds a
 * sequence with the + operator, starting from a zero vector.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
	/// <summary>
	/// Vector of three price levels (min / mid / max = von / mittel / bis).
	/// </summary>
	[Serializable()]
	public class M3Vector
	{
		public decimal Min;
		public decimal Mid;
		public decimal Max;

		public M3Vector(decimal pMin, decimal pMid, decimal pMax)
		{
			Min = pMin;
			Mid = pMid;
			Max = pMax;
		}

		/// <summary>
		/// A null source leaves all three levels at zero.
		/// </summary>
		public M3Vector(M3Vector pVector)
		{
			if (pVector != null) {
				Min = pVector.Min;
				Mid = pVector.Mid;
				Max = pVector.Max;
			}
		}

		/// <summary>
		/// Any level other than Min or Mid reads Max.
		/// </summary>
		public decimal this[PriceNiveau pPriceNiveau]
		{
			get { return pPriceNiveau == PriceNiveau.Min ? Min : pPriceNiveau == PriceNiveau.Mid ? Mid : Max; }
		}

		private static M3Vector _Map(M3Vector pVector, Func<decimal, decimal> pFunc)
		{
			return new M3Vector(pFunc(pVector.Min), pFunc(pVector.Mid), pFunc(pVector.Max));
		}

		private static M3Vector _Map(M3Vector pA, M3Vector pB, Func<decimal, decimal, decimal> pFunc)
		{
			return new M3Vector(pFunc(pA.Min, pB.Min), pFunc(pA.Mid, pB.Mid), pFunc(pA.Max, pB.Max));
		}

		public static M3Vector Zero(int pDecimals) { return new M3Vector(0, 0, 0); }
		public static M3Vector MaxValue(int pDecimals) { return new M3Vector(decimal.MaxValue, decimal.MaxValue, decimal.MaxValue); }
		public static M3Vector MinValue(int pDecimals) { return new M3Vector(decimal.MinValue, decimal.MinValue, decimal.MinValue); }
		/// <summary>
		/// decimal.Round defaults to banker's rounding, so 2.345 at two places gives 2.34 and 2.355
		/// gives 2.36.
		/// </summary>
		public static M3Vector Round(M3Vector pVector, int pDecimals) { return _Map(pVector, x => decimal.Round(x, pDecimals)); }
		public static M3Vector Cut(M3Vector pVector, int pDecimals)
		{
			decimal _factor = (decimal)Math.Pow(10, pDecimals);
			// Truncates toward zero at pDecimals places: with 2 the factor is 100, so 1.239
			// becomes 1.23 and -1.239 becomes -1.23.
			return _Map(pVector, x => decimal.Truncate(x * _factor) / _factor);
		}
		/// <summary>
		/// Computes through double, so precision is lost beyond about 15 significant digits, and a
		/// result too large for decimal throws OverflowException.
		/// </summary>
		public static M3Vector Exp(M3Vector pVector) { return _Map(pVector, x => (decimal)Math.Exp((double)x)); }
		public static M3Vector Minimum(M3Vector pA, M3Vector pB) { return _Map(pA, pB, Math.Min); }
		public static M3Vector Maximum(M3Vector pA, M3Vector pB) { return _Map(pA, pB, Math.Max); }

		public static implicit operator M3Vector(decimal pValue) { return new M3Vector(pValue, pValue, pValue); }
		public static M3Vector operator +(M3Vector pA, M3Vector pB) { return _Map(pA, pB, (x, y) => x + y); }
		public static M3Vector operator -(M3Vector pA, M3Vector pB) { return _Map(pA, pB, (x, y) => x - y); }
		public static M3Vector operator *(M3Vector pA, M3Vector pB) { return _Map(pA, pB, (x, y) => x * y); }
		public static M3Vector operator /(M3Vector pA, M3Vector pB) { return _Map(pA, pB, (x, y) => x / y); }

		public override string ToString()
		{
			return Min + " / " + Mid + " / " + Max;
		}
	}

	public static class M3VectorExtensions
	{
		public static M3Vector Sum(this IEnumerable<M3Vector> pVectors)
		{
			// An empty sequence gives the zero vector.
			return pVectors.Aggregate(M3Vector.Zero(0), (a, b) => a + b);
		}
	}
}
