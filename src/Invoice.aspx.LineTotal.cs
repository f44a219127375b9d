public partial class Root_Invoice
{
public string LineTotal(object o) {
    if (o is int)
      return ((int)o).ToString("F");
    if (!(o is Common.WorkloadInventory_Result))
        return string.Empty;
    var result = (Common.WorkloadInventory_Result) o;
    // Multiplies the count by the cost, divides by 100 and formats the result as fixed-point text,
    // so 3 items at 250 give 7.50.
    return (result.ItemCount * result.Cost / 100.0).Value.ToString("F");
}
}
