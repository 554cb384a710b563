// Stand-in for the Windows Firewall COM type library (NetFwTypeLib, the HNetCfg objects).
// It holds only the members that FirewallManager calls, so that the program compiles here.
// Mono has no COM activation (Type.GetTypeFromProgID throws NotImplementedException), so
// FirewallManager is not run on these machines; on Windows the real interop assembly replaces this file.
using System.Collections;

namespace NetFwTypeLib
{
    /// <summary>
    /// 规则方向
    /// </summary>
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2
    }

    /// <summary>
    /// 防火墙规则
    /// </summary>
    public interface INetFwRule
    {
        string Name { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        bool Enabled { get; set; }
        int Protocol { get; set; }
        string LocalPorts { get; set; }
    }

    /// <summary>
    /// 防火墙规则集合
    /// </summary>
    public interface INetFwRules : IEnumerable
    {
        void Add(INetFwRule rule);
        void Remove(string name);
    }

    /// <summary>
    /// 防火墙策略
    /// </summary>
    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }
}
