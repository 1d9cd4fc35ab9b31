namespace JalviNor
{
    /// <summary>
    /// The customer table's class, as DatabaseSelectV3 holds one; nothing of it is called yet.
    /// </summary>
    public class TableCustomer
    {
    }
}
