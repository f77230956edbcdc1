/*
 * Lists the protocols a device can use. Members are numbered from zero in declaration order.
 */
namespace Protocol.Enumerations
{
    public enum ProtocolType
    {
        Modbus,
        DDA,
        HART,
        Boot,
        USTD,
        SIL,
        Demo,
        None,
        ProtOmni,
        ProtTFD,
        LT480,
        BDS470,
        BDS570,
        _2000,
        Ground,
        Mobile,
        FOUNDATION_FIELDBUS,
        AST4000B
    }

}
