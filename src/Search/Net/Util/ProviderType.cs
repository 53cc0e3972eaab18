/*
 * Names the supported provider kinds, with SQLServer as its single value.
 */
namespace Search.Net.Util
{
    public enum ProviderType
    {
        SQLServer
    }
}
