/*
 * Creates, checks for and deletes Windows Firewall rules by name, working through the COM firewall
 * policy. Adding a port creates a matching inbound and outbound TCP rule, each only when no rule
 * of that name and direction exists yet. Removal matches on both name and port text.
 */
namespace Server
{
    using NetFwTypeLib;
    using System;
    using System.Linq;

    /// <summary>
    /// Opens TCP ports in Windows Firewall through the HNetCfg COM objects. Each method creates its
    /// own policy object instead of sharing one. Under Mono there is no COM activation and
    /// NetFwTypeLib is the stand-in in stubs/, so this class is compiled but not run there.
    /// </summary>
    public class FirewallManager
    {
        private const string FwPolicy2 = "HNetCfg.FwPolicy2";
        private const string FwRule = "HNetCfg.FWRule";

        /// <summary>
        /// The check matches the rule name exactly and the inbound direction, whatever the port. A
        /// same-named inbound rule on another port still counts as existing.
        /// </summary>
        public static bool InExceptionExists(string appName)
        {
            return (from x in ((INetFwPolicy2) Activator.CreateInstance(Type.GetTypeFromProgID(FwPolicy2))).Rules.OfType<INetFwRule>()
                where x.Name == appName && x.Direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN
                select x).Any();
        }

        public static bool OutExceptionExists(string appName)
        {
            return (from x in ((INetFwPolicy2) Activator.CreateInstance(Type.GetTypeFromProgID(FwPolicy2))).Rules.OfType<INetFwRule>()
                where x.Name == appName && x.Direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT
                select x).Any();
        }

        public static void AddExceptionByCom(string appName, string port)
        {
            AddRuleByCom(appName, port);
        }

        public static void RemoveExceptionByCom(string appName, string port)
        {
            RemoveRuleByCom(appName, port);
        }

        private static void AddRuleByCom(string appName, string port)
        {
            INetFwPolicy2 policy = (INetFwPolicy2) Activator.CreateInstance(Type.GetTypeFromProgID(FwPolicy2));
            INetFwRule inRule = (INetFwRule) Activator.CreateInstance(Type.GetTypeFromProgID(FwRule));
            inRule.Name = appName;
            inRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            inRule.Enabled = true;
            // 6 is the IANA protocol number for TCP, so these rules cover TCP only.
            inRule.Protocol = 6;
            inRule.LocalPorts = port;
            // This check looks at the name only. If an inbound rule with this name exists for a
            // different port, no rule is added for the requested port.
            if (!InExceptionExists(appName))
            {
                policy.Rules.Add(inRule);
            }
            INetFwRule outRule = (INetFwRule) Activator.CreateInstance(Type.GetTypeFromProgID(FwRule));
            outRule.Name = appName;
            outRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
            outRule.Enabled = true;
            outRule.Protocol = 6;
            outRule.LocalPorts = port;
            if (!OutExceptionExists(appName))
            {
                policy.Rules.Add(outRule);
            }
        }

        private static void RemoveRuleByCom(string appName, string port)
        {
            INetFwPolicy2 policy = (INetFwPolicy2) Activator.CreateInstance(Type.GetTypeFromProgID(FwPolicy2));
            // A rule must match both the name and the exact LocalPorts text. For example, "8080"
            // does not match a rule stored with a port list such as "8080,8081".
            foreach (INetFwRule rule in from x in policy.Rules.OfType<INetFwRule>()
                where x.Name == appName && x.LocalPorts == port
                select x)
            {
                // Removal goes through the rule's name, not the rule object.
                policy.Rules.Remove(rule.Name);
            }
        }
    }
}
