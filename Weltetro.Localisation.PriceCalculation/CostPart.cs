/*
 * Holds one cost item whose type, caption, quantity, unit and M3Vector value are fixed at
 * construction. It also has four public M3Vector fields that remain writable afterwards.
 */
namespace Weltetro.Localisation.PriceCalculation
{
    using System;

    [Serializable()]
	public class CostPart : ICloneable
	{
		private CostPartType _CostPartType;
		public CostPartType CostPartType { get {return this._CostPartType; }  }

		private decimal _Quantity;
		public decimal Quantity { get {return this._Quantity; }  }

		private M3Vector _Value;
		public M3Vector Value { get {return this._Value; }  }

		private string _Caption;
		public string Caption { get {return this._Caption; }  }

		private string _BELNOROType;
		public string BELNOROType { get {return this._BELNOROType; }  }

		private string _Unit;
		public string Unit { get {return this._Unit; }  }

        public M3Vector V_R;
        public M3Vector C_R;
        public M3Vector DeltaC_R;
        public M3Vector UP_R;

        public CostPart() { }
		public CostPart(CostPartType pCostPartType, string pBELNOROType, string pCaption, decimal pQuantity, M3Vector pValue, string pUnit)
		{
			this._CostPartType = pCostPartType;
			this._Quantity = pQuantity;
            this._Value = pValue;
            this._Unit = pUnit;
			this._Caption = pCaption;
			this._BELNOROType = pBELNOROType;
		}


        #region ICloneable Members
        /// <summary>
        /// Builds a new CostPart with the same scalar values, plus new M3Vector objects made from
        /// Value and the four public vectors, so the clone shares no vector object with the
        /// original.
        /// </summary>
        public Object Clone()
        {
            return new CostPart(this._CostPartType, this._BELNOROType, this._Caption, this._Quantity, new M3Vector(this._Value), this._Unit)
            {
                C_R = new M3Vector(this.C_R),
                DeltaC_R = new M3Vector(this.DeltaC_R),
                UP_R = new M3Vector(this.UP_R),
                V_R = new M3Vector(this.V_R)
            };
        }
        #endregion
	}
}
