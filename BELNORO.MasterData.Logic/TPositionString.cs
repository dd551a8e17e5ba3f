using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// This class encapsulates the logic for encoding and 
    /// decoding the "PositionString". A "PositionString" 
    /// represents the complete selected data of a TGroup.
    /// </summary>
    public class TPositionString
    {
        /// <summary>
        /// The version is always "A"; Decode rejects any other first character.
        /// </summary>
        private string _Version = "A";
        private string _GroupType;
        private uint _GroupID;

        private List<bool> _PropertyMask = new List<bool>();
        private List<ulong> _PropertyValues = new List<ulong>();

        /// <summary>
        /// Downward constructor.
        /// </summary>
        private TPositionString(TGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
                
            this._GroupType = group.GroupType;
            this._GroupID = (uint)group.ID;
            this.SetPropertyMask(group.PropertyList);
            this.SetPropertyValues(group.PropertyList, group.VariableList);
        }

        /// <summary>
        /// Private constructor, just copies the base information in. Used by the Decode(string posStr) method
        /// </summary>
        /// <param name="groupType"></param>
        /// <param name="groupID"></param>
        private TPositionString(string groupType, uint groupID)
        {
            this._GroupType = groupType;
            this._GroupID = groupID;
        }

        /// <summary>
        /// Gets the version of the positon string
        /// </summary>
        public string Version { get { return this._Version; } }

        /// <summary>
        /// Gets the GroupType
        /// </summary>
        public string GroupType { get { return this._GroupType; } }

        /// <summary>
        /// Gets the GroupId
        /// </summary>
        public uint GroupID { get { return this._GroupID; } }

        /// <summary>
        /// Gets the list for the property mask (true if property is selected, false otherwise)
        /// </summary>
        public List<bool> PropertyMask { get { return this._PropertyMask; } }

        /// <summary>
        /// Gets the values the properties
        /// </summary>
        public List<ulong> PropertyValues { get { return this._PropertyValues; } }

        /// <summary>
        /// Performs the encoding of the group (with all properties and values that are currently selected).
        /// </summary>
        /// <returns></returns>
        public string Encode()
        {
            // write the version (=A) and the group type (1 character)
            string encoded = "A" + this.GroupType;

            // byte list for all bytes 
            List<byte> structure = new List<byte>();
            // Layout before Base64: group ID, mask length, mask bytes, then the values. Decode
            // reads in this order, and values run to the end of the data, so nothing may follow
            // them.
            structure.AddRange(EncodeUlong(this._GroupID)); // the group id
            // This counts properties, not bytes; Decode needs it to know how many bits of the last
            // mask byte are real.
            structure.AddRange(EncodeUlong((uint)this.PropertyMask.Count)); // the amount of items in the property mask

            structure.AddRange(this.EncodePropertyMask()); // the property mask
            structure.AddRange(this.EncodePropertyValues()); // the property values

            // convert binary to base64
            encoded += System.Convert.ToBase64String(structure.ToArray(), Base64FormattingOptions.None);

            return encoded;
        }

        /// <summary>
        /// Performs the decoding of the position string and applies
        /// the decoded information to the group itself. Before applying
        /// the decoded information to the group, the group will be reset
        /// to its default state.
        /// </summary>
        /// <param name="group">The TGroup object to apply the information to .</param>
        /// <returns>True if the information was applied, false if it does not match the group.</returns>
        public bool Apply(TGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
                
            // check if the values are compatible with the current group ... 
            if (((this._GroupType != group.GroupType) || this._GroupID != group.ID))
            {
                return false;
            }

            // All checks run before Reset, so a string that does not fit leaves the group
            // unchanged. Each property owns one mask bit, so a differing count means another
            // structure.
            if (this.PropertyMask.Count != group.PropertyList.Length)
            {
                return false;
            }

            // each selected property that is no text complement needs its value
            if (group.PropertyList.Where((p, i) => this._PropertyMask[i] && !p.MDProperty.IsTextComplement).Count() > this._PropertyValues.Count)
            {
                // Fewer values than selected non-text-complement properties reject the string;
                // surplus values are ignored.
                return false;
            }

            // reset the group to a defined state ...
            group.Reset();

            // apply the PositionString to the group ...
            int valueIndex = 0;

            for (int propertyIndex = 0; propertyIndex < group.PropertyList.Length; propertyIndex++)
            {
                // the current property will be initializes once
                TProperty property = group.PropertyList[propertyIndex];

                // Values are consumed in property order, the order SetPropertyValues wrote them;
                // text complements consume none.
                if (this._PropertyMask[propertyIndex])
                {
                    // text complements have no encoded value (see SetPropertyValues)
                    if (property.MDProperty.IsTextComplement)
                    {
                        group.SelectMDProperty(propertyIndex);
                        continue;
                    }
                    bool isNumPropertyValue = TPropertyType.IsNumeric(property.MDProperty.Type);
                    if (isNumPropertyValue)
                    {
                        // Numeric values are stored in thousandths, e.g. 2500 becomes 2.5.
                        double lcodedValue = this._PropertyValues[valueIndex];
                        lcodedValue /= 1000;
                        group.SelectNumPropertyByValue(propertyIndex, lcodedValue);
                    }
                    else
                    {
                        // Non-numeric values are positions in MDPropertyValueList, not value IDs.
                        int lcodedValue = (int)this._PropertyValues[valueIndex];
                        group.SelectMDPropertyValue(propertyIndex, lcodedValue);
                    }

                    // increment value index ...
                    valueIndex++;
                }
            }

            return true;
        }

        /// <summary>
        /// Decodes a position string into a TPositionString object that can be used to apply position strings to a group
        /// </summary>
        /// <param name="positionString">The encoded position string</param>
        /// <returns></returns>
        public static TPositionString Decode(string positionString)
        {
            // a valid so far position needs at least 3 characters
            if (positionString == null || positionString.Length < 3)
            {
                // Null, too short or wrong-version input returns null, while malformed Base64 or a
                // truncated structure throws an exception.
                return null;
            }

            // check if the version number
            if (positionString[0] != 'A')
            {
                return null;
            }

            // Exactly one character is read as the group type, so a round trip needs a
            // one-character GroupType.
            string groupType = positionString.Substring(1, 1);

            // decode base64 ... 
            byte[] sourceStruct = System.Convert.FromBase64String(positionString.Substring(2));

            int structPosition = 0;

            // read groupId
            uint groupId = (uint)DecodeUlong(sourceStruct, ref structPosition);
            TPositionString positionStrObject = new TPositionString(groupType, groupId);

            // read mask ... 
            positionStrObject.DecodePropertyMask(sourceStruct, ref structPosition);

            // read values ...
            positionStrObject.DecodePropertyValues(sourceStruct, ref structPosition);

            return positionStrObject;
        }

        /// <summary>
        /// A static method to create a positionstring from a group ...
        /// </summary>
        /// <param name="group">Group to encode (the currently selected properties - property values will be encoded)</param> 
        /// <returns></returns>
        public static string Encode(TGroup group)
        {
            TPositionString tpos = new TPositionString(group);
            return tpos.Encode();
        }

        /// <summary>
        /// Returns an ulong encoded as multibyte
        /// </summary>
        /// <remarks>
        /// First Bit in each Byte ist always the End/Continue Bit with 0=End and 1=Continue.
        /// </remarks>
        /// <param name="value">Numeric value to encode</param>
        /// <returns>The encoded byte</returns>
        private static IList<byte> EncodeUlong(ulong value)
        {
            // For a ulong this only matches zero, which is written as the single byte 0x00.
            if (value <= 0)
            {
                return new byte[1] { 0 };
            }

            List<byte> values = new List<byte>();
            // First Run is End Byte is always 0x00
            bool bfirst = true;
            // Base-128, most significant group first; every byte but the last has 0x80 set.
            // Example: 300 = 2*128 + 44 gives 0x82 0x2C.
            while (value > 0)
            {
                byte b = (byte)(value % 0x80);
                if (bfirst)
                {
                    bfirst = false;
                }
                else
                {
                    b = (byte)(b + 0x80);
                }
                // Inserting at the front puts the low group, the only one without the flag, last,
                // which is where DecodeUlong stops.
                values.Insert(0, b);
                value = value / 0x80;
            }
            return values;
        }

        /// <summary>
        /// Decode a ulong from a multibyte structure as used i.e. in positionstrings
        /// </summary>
        /// <param name="sourceStruct">Multi-Byte structure</param>
        /// <param name="structPosition">In/Out parameter to store the position of the next stuff to decode</param>
        /// <returns></returns>
        private static ulong DecodeUlong(byte[] sourceStruct, ref int structPosition)
        {
            ulong retVal = 0;
            while (true)
            {
                // Shifts the running value by seven bits before adding each group: 0x82 0x2C gives
                // 2, then 2*128 + 44 = 300. A missing end byte reads past the array and throws.
                retVal = retVal * 0x80;
                byte nextValue = sourceStruct[structPosition++];
                if (nextValue < 0x80)
                {
                    retVal = retVal + nextValue;
                    return retVal;
                }
                else
                {
                    retVal = retVal + nextValue - 0x80;
                }
            }
        }

        /// <summary>
        /// Internal routine to SetPropertyMask
        /// </summary>
        /// <param name="properties"></param>
        private void SetPropertyMask(TProperty[] properties)
        {
            this._PropertyMask.Clear();

            if (properties == null || properties.Length == 0)
            {
                return;
            }

            foreach (TProperty property in properties)
            {
                // Hidden properties are written as unselected even when IsSelected is set, so
                // Apply will not select them.
                this._PropertyMask.Add((property.IsSelected && !property.IsHidden));
            }
        }

        /// <summary>
        /// Encode the current PropertyMask to a byte array
        /// </summary>
        /// <returns>The encoded byte array</returns>
        private byte[] EncodePropertyMask()
        {
            // Get a bit array from the current bool array ...
            if (this._PropertyMask.Count == 0)
            {
                return new byte[0];
            }

            BitArray bmask = new BitArray(this._PropertyMask.ToArray());
            // Rounds up to whole bytes, e.g. 10 properties need 2 bytes; the unused high bits stay
            // zero.
            int maskBytes = ((bmask.Count - 1) / 8) + 1;
            byte[] mask = new byte[maskBytes];
            // BitArray.CopyTo puts bit 0 into the lowest bit of the first byte.
            bmask.CopyTo(mask, 0);
            // After the reversal the first property sits in the last mask byte; DecodePropertyMask
            // reverses again before reading, so both sides must stay in step.
            Array.Reverse(mask); // bytewise reverse
            return mask;
        }

        /// <summary>
        /// Decode the current PropertyMask from a byte array
        /// </summary>
        /// <param name="sourceStruct"></param>
        private void DecodePropertyMask(byte[] sourceStruct, ref int structPosition)
        {
            // read the property mask length ...
            ulong encodedMaskLength = DecodeUlong(sourceStruct, ref structPosition);

            // the mask bits have to fit into the remaining bytes of the structure
            ulong remainingBytes = (ulong)(sourceStruct.Length - structPosition);
            // Guards the int cast and the copy below against a length larger than the data can
            // hold.
            if (encodedMaskLength > remainingBytes * 8)
            {
                throw new FormatException("The property mask length exceeds the position string data.");
            }

            int maskLength = (int)encodedMaskLength;

            // NOTE bytecount MUST MATCH THE GROUP/PROPERTIES STRUCTURE 
            // CLIENT COMPATIBILITY
            int maskBytes = maskLength == 0 ? 0 : ((maskLength - 1) / 8) + 1;
            // Same byte count as EncodePropertyMask; a zero length reads no mask bytes.
            byte[] buffer = new byte[maskBytes];
            Array.Copy(sourceStruct, structPosition, buffer, 0, maskBytes);
            structPosition += maskBytes;
            Array.Reverse(buffer); // bytewise reverse ...

            BitArray maskBitArray = new BitArray(buffer);

            this._PropertyMask.Clear();

            // fill the property mask list
            for (int i = 0; i < maskLength; i++)
            {
                // read the next bit from the byte
                this._PropertyMask.Add(maskBitArray[i]);
            }
        }

        /// <summary>
        /// Internal routine to set the property values from the group
        /// </summary>
        /// <param name="properties"></param>
        private void SetPropertyValues(TProperty[] properties, TVariable[] variableList)
        {
            this._PropertyValues.Clear();

            if (properties == null || properties.Length == 0)
            {
                return;
            }

            foreach (TProperty property in properties)
            {
                // A value is written only for selected, non-hidden properties with a non-empty
                // value list; the mask uses the same selected and non-hidden test.
                if ((property.IsSelected) && (!property.IsHidden) &&
                  ((property.MDProperty.MDPropertyValueList != null) && (property.MDProperty.MDPropertyValueList.Length != 0)))
                {
                    // checks if it is a TNumProperty
                    bool isNum = TPropertyType.IsNumeric(property.MDProperty.Type);
                    if (isNum)
                    {
                        // Stored in thousandths, rounded half away from zero, e.g. 2.5 gives 2500;
                        // digits beyond the third decimal are lost.
                        this._PropertyValues.Add((ulong)Math.Round(property.GetFirstNumWert(variableList) * 1000, 0, MidpointRounding.AwayFromZero));
                    
                    }
                    else
                    {
                        // Stores the position of the selected value in MDPropertyValueList, found
                        // by binary search on its ID.
                        this._PropertyValues.Add((ulong)(uint)property.GetIndexOfMDPropertyValue(property.SelectedMDPropertyValue.ID));
                    }

                }
            }
        }

        /// <summary>
        /// Encode the current PropertyValues to a byte array
        /// </summary>
        /// <returns></returns>
        private IEnumerable<byte> EncodePropertyValues()
        {
            List<byte> buffer = new List<byte>();

            foreach (ulong value in this._PropertyValues)
            {
                buffer.AddRange(EncodeUlong(value));
            }

            return buffer;
        }

        /// <summary>
        /// Decode the current PropertyValues from a byte array
        /// </summary>
        /// <param name="sourceStruct"></param>
        private void DecodePropertyValues(byte[] sourceStruct, ref int structPosition)
        {
            this._PropertyValues.Clear();

            // Every byte after the mask is read as a value until the data ends.
            while (structPosition < sourceStruct.Length)
            {
                this._PropertyValues.Add(DecodeUlong(sourceStruct, ref structPosition));
            }
        }
    }
}
