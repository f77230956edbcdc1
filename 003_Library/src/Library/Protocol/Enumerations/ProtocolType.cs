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
        None
    }

}
