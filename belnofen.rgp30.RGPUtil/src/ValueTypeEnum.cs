/*
 * Kinds of value, where Undefine is zero and so the default.
 */
namespace belnofen.rgp30.RGPUtil
{
    public enum ValueTypeEnum
    {
        Undefine, Expression, Function, Literal, Constant, Symbol, Server, Local, User, Reference
    }
}
