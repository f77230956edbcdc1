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
        LT420,
        LT480,
        BDS470,
        BDS570,
        _2000,
        Ground,
        Mobile,
        LevelMaster,
        FOUNDATION_FIELDBUS,
        LP,
        LPP,
        IDD,
        UDA,
        AST4000B,
        GO
    }

}
