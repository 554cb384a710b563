/*
 * Records one device connection: its key, device id, name, IP address and connection time. Two
 * records are equal when their pkId values match, and the hash code comes from pkId too.
 */
using System;

namespace Server.Model
{
    #region t_zmpos_ipad_count
	[Serializable]
	public partial class t_zmpos_ipad_count : ICloneable
	{
		#region 构造函数
		/// <summary>
		/// All properties stay null with this constructor.
		/// </summary>
		public t_zmpos_ipad_count(){ }
		
		public t_zmpos_ipad_count( decimal? pkId ,string iPadUid ,string devName ,string ipAddress ,DateTime? connTime )
		{
			this.pkId = pkId;
			this.iPadUid = iPadUid;
			this.devName = devName;
			this.ipAddress = ipAddress;
			this.connTime = connTime;
		}
		#endregion
		
		#region 属性 
		
		private decimal? _pkId;
		public decimal? pkId
		{
			set{ _pkId = value;}
			get{return _pkId;}
		}
		
		private string _iPadUid;
		public string iPadUid
		{
			set{ _iPadUid = value;}
			get{return _iPadUid;}
		}
		
		private string _devName;
		public string devName
		{
			set{ _devName = value;}
			get{return _devName;}
		}
		
		private string _ipAddress;
		public string ipAddress
		{
			set{ _ipAddress = value;}
			get{return _ipAddress;}
		}
		
		private DateTime? _connTime;
		public DateTime? connTime
		{
			set{ _connTime = value;}
			get{return _connTime;}
		}
		#endregion

        #region Clone
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        { 
			t_zmpos_ipad_count t_zmpos_ipad_countObj = obj as t_zmpos_ipad_count; 
			if (t_zmpos_ipad_countObj != null)
            { 
				 // The lifted == on decimal? treats two null keys as equal, so unsaved records
				 // with no pkId all compare equal.
				 if(t_zmpos_ipad_countObj.pkId == this.pkId)
				 {
					 return true;
				 }
            }
            return false;
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            // A null pkId hashes to 0 and does not throw.
            return this.pkId.GetHashCode();         
        }
        #endregion
	}
	#endregion
}
