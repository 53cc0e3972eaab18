/*
 * Declares a custom attribute for assemblies or classes, carrying one public string field.
 */
namespace RustemSoft.Skater {
    using System;
    
    
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public class Skater_NET_Obfuscator : System.Attribute {
        public string adk;
    }
}
