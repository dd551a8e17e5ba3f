/*
 * Records, per property index, whether a property is excluded and, optionally, a bit set of
 * excluded values for that property.
 */
using System;
using System.Collections;


namespace BELNORO.MasterData.Types {
    [Serializable]
    public class TMDExclusions {
        BitArray _ExcludedMDProperties;
        BitArray[] _ExcludedMDPropertyValues;

        public BitArray ExcludedMDProperties {
            get { return _ExcludedMDProperties; }
            
        }

        public BitArray[] ExcludedMDPropertyValues {
            get { return _ExcludedMDPropertyValues; }
        }

        /// <summary>
        /// Both arrays get length iPropertyCount: every property starts as not excluded, and every
        /// value slot stays null until a BitArray is stored there.
        /// </summary>
        public TMDExclusions(int iPropertyCount) {
            _ExcludedMDProperties = new BitArray(iPropertyCount, false);//false  default-init
            _ExcludedMDPropertyValues = new BitArray[iPropertyCount]; //null default-init
            }
        }
    }
//### END OF FILE , do not write after this comment ###
