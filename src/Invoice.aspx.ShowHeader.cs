public partial class Root_Invoice
{
public string ShowHeader(object o) {
    if (!(o is Common.WorkloadInventory_Result))
        return "none;";

    var result = (Common.WorkloadInventory_Result) o;
    // A header is shown only when ItemType changes from the previous call, so types A, A, B give
    // inline, none, inline.
    var display = (ItemType != result.ItemType) ? "inline;" : "none;";
    ItemType = result.ItemType;
    return display;
}
}
