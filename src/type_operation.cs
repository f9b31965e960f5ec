/// <summary>
/// What a gate does to the cash; MoneyHoneyPlayer applies it with the gate's number.
/// </summary>
public enum type_operation
{
    incremente,
    decrease,
    multi,
    div,
    taxes,
    rdm_taxes,
    fls,
    tr
}
