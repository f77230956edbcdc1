namespace Protocol.Enumerations
{
}
