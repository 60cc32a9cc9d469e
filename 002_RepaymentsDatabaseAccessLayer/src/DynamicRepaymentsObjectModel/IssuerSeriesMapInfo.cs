/*
 * Links one issuer and series to a project, a bond type and a debt class name, with change
 * tracking from the EditableObject base. The issuer and series names together form the ID string,
 * and lacking either one gives a time-based ID instead.
 */
using System;

namespace DynamicRepaymentsObjectModel
{
    using PluginArchitecture;

    [Serializable]
    public class IssuerSeriesMapInfo : EditableObject, IIssuerSeriesMapInfo, IEditableObject, IPluginArg
    {
        private ISeriesInfo _Series;
        private IIssuerInfo _Issuer;
        private IProject _Project;
        private BondType _Type;
        private string _DebtClassName;

		public IssuerSeriesMapInfo()
		{
            // The parameterless constructor never sets _Type, so it keeps the enum's default
            // value.
            _Issuer = null;
            _Series = null;
			_Project = null;
			_DebtClassName = "";

			this.SetInitialized();
		}

        public IssuerSeriesMapInfo(IIssuerInfo issuer, ISeriesInfo series, IProject proj, BondType t, string ClassName)
        {
            _Issuer = issuer;
            _Series = series;
			_Project = proj;
            _Type = t;
			_DebtClassName = ClassName;

            this.SetInitialized();
        }

        public IIssuerInfo Issuer
        {
            get
            {
                return _Issuer;
            }
            set
            {
                _Issuer = value;
                base.Changed = true;
            }
        }

        public ISeriesInfo Series
        {
            get
            {
                return _Series;
            }
            set
            {
                _Series = value;
                base.Changed = true;
            }
        }

		public IProject Project
		{
			get
			{
				return _Project;
			}
			set
			{
				_Project = value;
				base.Changed = true;
			}
		}

        public BondType BondType
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                base.Changed = true;
            }
        }

		public string DebtClassName
		{
			get
			{
				return _DebtClassName;
			}
			set
			{
				_DebtClassName = value;
				base.Changed = true;
			}
		}

        #region EditableObject Members

        /// <summary>
		/// Gets an ID string used to index the editable object
		/// </summary>
        public override string GetUniqueIDString
		{
			get
			{
				string idString = "";
                // For example, issuer name A and series name B give "A:B". Without both, the ID is
                // "NEW:" plus the current tick count, made afresh on each read, so two reads of
                // one unfinished mapping can differ.
                if (_Issuer != null && _Series != null)
				{
                    idString = string.Format("{0}:{1}", _Issuer.IssuerName, _Series.SeriesName);
				}
				else
				{
					idString = string.Format("NEW:{0}", DateTime.Now.Ticks);
				}
				return idString;
			}
		}

		/// <summary>
		/// Returns a copy of this object
		/// </summary>
		/// <returns></returns>
		public override IEditableObject Copy()
		{
			// The copy shares the same issuer, series and project references, so edits to one of
			// those objects are seen through both maps.
			IssuerSeriesMapInfo editInfo = new IssuerSeriesMapInfo(_Issuer, _Series, _Project, _Type, _DebtClassName);
            return editInfo;
		}
        
		/// <summary>
		/// Returns a copy of this object without issuer and series for use in saving
		/// </summary>
		/// <returns></returns>
		public override IEditableObject CopyAsNew()
		{
            // Dropping issuer and series leaves the copy invalid, with a NEW: tick ID, until both
            // are set again.
            IssuerSeriesMapInfo editInfo = new IssuerSeriesMapInfo(null, null, this._Project, this._Type, this._DebtClassName);
			return editInfo;
		}

        public override bool Valid
        {
            get
            {
                bool valid = false;
                // Because && short-circuits, the null checks run before the nested Valid calls, so
                // a missing issuer, series or project returns false instead of throwing.
                if (_Issuer != null && _Series != null && this._Project != null &&
					this._Type != BondType.None && (!string.IsNullOrEmpty(this._DebtClassName)) &&
					this._Issuer.Valid && this._Series.Valid && this._Project.Valid
					)
                {
                    valid = true;
                }
                return valid;
            }
        }

		#endregion
    }
}
