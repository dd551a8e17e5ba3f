/*
 * Static helpers for creating and filling arrays; the private constructor keeps the class from
 * being instantiated.
 */
using System;

namespace BELNORO.MasterData.Logic {

    public class TLib {

        private TLib() {

        }

        public static int[] NewEmptyIntArray(int aLength) {
            int[] vArray = new int[aLength];
            for(int i = 0; i < aLength; i++) {
                vArray[i] = 0;
            }
            return vArray;
        }

        /// <summary>
        /// Every slot starts as NaN instead of 0, so unset entries can be told apart from a real
        /// zero.
        /// </summary>
        public static double[] NewEmptyDoubleArray(int aLength) {
            double[] vArray = new double[aLength];
            for(int i = 0; i < aLength; i++) {
                vArray[i] = Double.NaN;
            }
            return vArray;
        }

        /// <summary>
        /// Fills each slot with a new instance from aMemberType's parameterless constructor; a null
        /// array is ignored.
        /// </summary>
        public static void ArrayInitialize(Array aArray, Type aMemberType) {
            if(aArray != null) {
                for(int i = 0; i < aArray.Length; i++) {
                    aArray.SetValue(Activator.CreateInstance(aMemberType), i);
                }
            }
        }
    }
}
