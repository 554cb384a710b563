/*
 * Holds one row of system variable settings as plain string properties. Equality and hashing use
 * only sys_var_id, so two instances with the same id count as the same variable even if their
 * values differ.
 */
using System;

namespace Server.Model
{
    #region t_sys_system
    [Serializable]
    public class t_sys_system : ICloneable
    {
        #region 构造函数
        /// <summary>
        /// Five descriptive fields start as empty strings. The id, name and value stay null until
        /// they are set.
        /// </summary>
        public t_sys_system ()
        {
            this.is_changed = "";
            this.sys_var_desc = "";
            this.sys_ver_flag = "";
            this.sys_inited = "";
            this.memo = "";
        }

        public t_sys_system (
            string sys_var_id,
            string sys_var_name,
            string sys_var_value,
            string is_changed,
            string sys_var_desc,
            string sys_ver_flag,
            string sys_inited,
            string memo
            )
        {
            this.sys_var_id = sys_var_id;
            this.sys_var_name = sys_var_name;
            this.sys_var_value = sys_var_value;
            this.is_changed = is_changed;
            this.sys_var_desc = sys_var_desc;
            this.sys_ver_flag = sys_ver_flag;
            this.sys_inited = sys_inited;
            this.memo = memo;
        }
        #endregion

        #region 属性 
        public string sys_var_id { get; set; }
        public string sys_var_name { get; set; }
        public string sys_var_value { get; set; }
        public string is_changed { get; set; }
        public string sys_var_desc { get; set; }
        public string sys_ver_flag { get; set; }
        public string sys_inited { get; set; }
        public string memo { get; set; }
        #endregion

        #region Clone
        public object Clone ()
        {
            // This is a shallow copy. All properties are strings, which are immutable, so changing
            // a property on the copy does not affect the original.
            return this.MemberwiseClone ();
        }
        #endregion

        #region Equals
        public override bool Equals (object obj)
        {
            t_sys_system _t_sys_system = obj as t_sys_system;
            // Only the id is compared. Two instances whose ids are both null are equal.
            if (_t_sys_system != null && _t_sys_system.sys_var_id == this.sys_var_id)
                return true;
            else
                return false;
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode ()
        {
            // sys_var_id must be set before the object is hashed, for example as a dictionary key.
            // A null id throws here.
            return this.sys_var_id.GetHashCode ();
        }
        #endregion
    }
    #endregion
}
