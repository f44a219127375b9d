/*
 * Builds an invoice page's whole control tree in code at framework initialization, with no markup
 * file. FrameworkInitialize calls BuildPage, which writes the doctype and html wrapper as literal
 * text and adds a head and the form from BuildForm. BuildForm fills the partial class's fields
 * with labels, header and total rows, three repeaters and an image. It interleaves them with
 * literal HTML in render order. Each repeater item gets a Literal whose DataBinding handler
 * formats one invoice line, so the repeaters produce rows only once they are data-bound.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

public partial class Root_Invoice : System.Web.UI.Page
{
    /// <summary>
    /// Composite format for one repeater item, which renders up to three rows: a type header whose
    /// CSS display value is {0}, the item line ({2} x {3}, price {4}), and a red condemned line
    /// ({6} x {3}, price {7}) whose row attribute is {5}. {3} appears twice, so the size shows on
    /// both lines.
    /// </summary>
    const string InvoiceLineFormat =
        "\r\n<tr style=\"display: {0}\">\r\n" +
        "    <td colspan=\"2\" class=\"invoice_type\">\r\n        {1}\r\n    </td>\r\n" +
        "</tr>\r\n" +
        "<tr>\r\n" +
        "    <td class=\"invoice_item\">\r\n        {2}\r\n        &nbsp;x&nbsp;{3}</td>\r\n" +
        "    <td class=\"invoice_price\">\r\n        {4}\r\n    </td>\r\n" +
        "</tr>\r\n" +
        "<tr {5}>\r\n" +
        "    <td class=\"invoice_item\" style=\"color: red\">\r\n        {6}\r\n        &nbsp;x&nbsp;{3}&nbsp;condemned\r\n    </td>\r\n" +
        "    <td class=\"invoice_price\" style=\"color: red\">\r\n        {7}\r\n    </td>\r\n" +
        "</tr>\r\n";

    /// <summary>
    /// The base call runs first and BuildPage comes next, so Title and Theme are set during
    /// initialization, before PreInit ends, which is the only stage at which a page theme can be
    /// assigned.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildPage();
        // Marks the request's form, query string and cookie collections so that they are validated
        // when they are first read.
        Request.ValidateInput();
    }

    /// <summary>
    /// Emits the outer document in order: doctype and html literal, then the head control, then the
    /// body literal wrapping the form, then the closing literal.
    /// </summary>
    void BuildPage()
    {
        Title = "DrariRa";
        Theme = "DrariRaPrinting";
        // Runs the culture hook before any control exists.
        InitializeCulture();

        AddText(this, "\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");

        HtmlHead head = new HtmlHead("head");
        // The HtmlTitle inside the head renders the page Title set above.
        head.Controls.Add(new HtmlTitle());
        Controls.Add(head);

        AddText(this, "\r\n<body>\r\n    ");
        Controls.Add(BuildForm());
        AddText(this, "\r\n</body>\r\n</html>\r\n");
    }

    /// <summary>
    /// Creates every server control and stores it in its designer field. Then it adds literal text
    /// and controls to form1 strictly in document order, because the order in Controls is the order
    /// of rendering.
    /// </summary>
    HtmlForm BuildForm()
    {
        form1 = new HtmlForm();
        form1.ID = "form1";

        DispatchIdLabel = CreateLabel("DispatchIdLabel", "DispatchLabel");
        CompanyAddressLabel = CreateLabel("CompanyAddressLabel", "fontsize10");
        CompanyEmailLabel = CreateLabel("CompanyEmailLabel", "fontsize10");
        CompanyVATNumberLabel = CreateLabel("CompanyVATNumberLabel", "fontsize10");
        DateLabel = CreateLabel("DateLabel", "fontsize10");
        // Only the date and time labels get captions here, and Label1 holds a non-breaking space
        // as a spacer. All other labels start empty.
        DateLabel.Text = "Date:";
        Label1 = CreateLabel("Label1", "fontsize10");
        Label1.Text = "&nbsp;";
        TimeLabel = CreateLabel("TimeLabel", "fontsize10");
        TimeLabel.Text = "Time:";

        CustomerName = CreateLabel("CustomerName", "customerDetails");
        CustomerName.Font.Bold = true;
        CustomerAddressLine1 = CreateLabel("CustomerAddressLine1", "customerDetails");
        CustomerAddressLine2 = CreateLabel("CustomerAddressLine2", "customerDetails");
        CustomerAddressCity = CreateLabel("CustomerAddressCity", "customerDetails");
        CustomerAddressPostCode = CreateLabel("CustomerAddressPostCode", "customerDetails");

        LaundryLabel = CreateHeaderRow("LaundryLabel", "Towelling");
        LaundryRepeater = CreateInvoiceRepeater("LaundryRepeater");
        LinenLabel = CreateHeaderRow("LinenLabel", "Linen");
        LinenRepeater = CreateInvoiceRepeater("LinenRepeater");
        fnbLabel = CreateHeaderRow("fnbLabel", "Food and Bev");
        FNBRepeater = CreateInvoiceRepeater("FNBRepeater");

        // Passing null leaves the CSS class unset, so these labels take their styling from the
        // enclosing price cell.
        SubTotalLabel = CreateLabel("SubTotalLabel", null);
        VATLabel = CreateLabel("VATLabel", null);
        TotalLabel = CreateLabel("TotalLabel", null);

        // Each total label is created before its row because CreateTotalRow nests it inside the
        // row's price cell.
        LaundryTotalLabel = CreateLabel("LaundryTotalLabel", null);
        laundryTotal = CreateTotalRow("laundryTotal", "Towelling", LaundryTotalLabel);
        LinenTotalLabel = CreateLabel("LinenTotalLabel", null);
        linenTotal = CreateTotalRow("linenTotal", "Linen", LinenTotalLabel);
        FNBTotalLabel = CreateLabel("FNBTotalLabel", null);
        fnbTotal = CreateTotalRow("fnbTotal", "Food and Bev", FNBTotalLabel);

        BarcodeLabel = new Image();
        BarcodeLabel.ID = "BarcodeLabel";
        BarcodeLabel.CssClass = "barcode";

        // Each literal ends exactly where the next control must appear. Splitting one differently
        // would move labels outside their paragraphs or cells.
        AddText(form1, "\r\n        <table width=\"100%\" cellpadding=\"0\" border=\"1\">\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    <p align=\"right\">DISPATCH ID:\r\n                        ");
        form1.Controls.Add(DispatchIdLabel);
        AddText(form1, "\r\n                    </p>\r\n                    <p class=\"dispatch_list_block\">\r\n                        INVOICE</p>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <p class=\"lineheightSmall\">\r\n                        ");
        form1.Controls.Add(CompanyAddressLabel);
        AddText(form1, "\r\n                    </p>\r\n                    <p class=\"lineheightSmall\">\r\n                        ");
        form1.Controls.Add(CompanyEmailLabel);
        AddText(form1, "\r\n                    </p>\r\n                    <p class=\"lineheightSmall\">\r\n                        ");
        form1.Controls.Add(CompanyVATNumberLabel);
        AddText(form1, "\r\n                    </p>\r\n                </td>\r\n                <td>\r\n                    <p class=\"datetimelabel\">\r\n                        ");
        form1.Controls.Add(DateLabel);
        AddText(form1, "\r\n                    </p>\r\n                    <p class=\"lineheightSmall\">\r\n                        ");
        form1.Controls.Add(Label1);
        AddText(form1, "\r\n                    </p>\r\n                    <p class=\"datetimelabel\">\r\n                        ");
        form1.Controls.Add(TimeLabel);
        AddText(form1, "\r\n                    </p>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    <p class=\"customer_block\">\r\n                        ");
        form1.Controls.Add(CustomerName);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(CustomerAddressLine1);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(CustomerAddressLine2);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(CustomerAddressCity);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(CustomerAddressPostCode);
        // Opens the nested listings table. The header rows and repeaters added next emit bare tr
        // elements, so they must stay inside this literal table.
        AddText(form1, "\r\n                    </p>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    <table width=\"100%\" class=\"listings_table\">\r\n                        ");
        form1.Controls.Add(LaundryLabel);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(LaundryRepeater);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(LinenLabel);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(LinenRepeater);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(fnbLabel);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(FNBRepeater);
        // SubTotalLabel, VATLabel and TotalLabel each stand in the price cell of a captioned row.
        AddText(form1, "\r\n                        <tr>\r\n                            <td class=\"header\">SUB-TOTAL</td>\r\n                            <td class=\"header invoice_price\">\r\n                                ");
        form1.Controls.Add(SubTotalLabel);
        AddText(form1, "\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td class=\"header\">VAT (14%)</td>\r\n                            <td class=\"header invoice_price\">\r\n                                ");
        form1.Controls.Add(VATLabel);
        AddText(form1, "\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td class=\"header\">TOTAL</td>\r\n                            <td class=\"header invoice_price\">\r\n                                ");
        form1.Controls.Add(TotalLabel);
        // Closes the TOTAL row and adds an empty spacer row before the per-category total rows.
        AddText(form1, "\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td colspan=\"2\">&nbsp;</td>\r\n                        </tr>\r\n                        ");
        form1.Controls.Add(laundryTotal);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(linenTotal);
        AddText(form1, "\r\n                        ");
        form1.Controls.Add(fnbTotal);
        // Closes both tables and opens the barcode cell. The image gets no URL here.
        AddText(form1, "\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"barcode\" colspan=\"2\">\r\n                    ");
        form1.Controls.Add(BarcodeLabel);
        AddText(form1, "\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");

        return form1;
    }

    /// <summary>
    /// Wraps raw HTML in a LiteralControl, which renders its text unchanged.
    /// </summary>
    static void AddText(Control parent, string text)
    {
        parent.Controls.Add(new LiteralControl(text));
    }

    /// <summary>
    /// A null cssClass skips the assignment, so no class attribute is rendered.
    /// </summary>
    static Label CreateLabel(string id, string cssClass)
    {
        Label label = new Label();
        label.ID = id;
        if (cssClass != null)
        {
            label.CssClass = cssClass;
        }
        return label;
    }

    /// <summary>
    /// Builds a server-side header row with one cell spanning both columns of the listings table.
    /// Because the row is a control, it can be hidden as a unit.
    /// </summary>
    static HtmlTableRow CreateHeaderRow(string id, string title)
    {
        HtmlTableRow row = new HtmlTableRow();
        row.ID = id;

        HtmlTableCell cell = new HtmlTableCell("td");
        cell.Attributes["class"] = "header";
        cell.ColSpan = 2;
        cell.Controls.Add(new LiteralControl(title + "\r\n                            "));
        row.Cells.Add(cell);

        return row;
    }

    /// <summary>
    /// Builds a two-cell row with the title on the left and the given label inside the price cell.
    /// Hiding the row also hides the label.
    /// </summary>
    static HtmlTableRow CreateTotalRow(string id, string title, Label totalLabel)
    {
        HtmlTableRow row = new HtmlTableRow();
        row.ID = id;

        HtmlTableCell titleCell = new HtmlTableCell("td");
        titleCell.Attributes["class"] = "invoice_item";
        titleCell.Controls.Add(new LiteralControl(title));
        row.Cells.Add(titleCell);

        HtmlTableCell priceCell = new HtmlTableCell("td");
        priceCell.Attributes["class"] = "invoice_price";
        priceCell.Controls.Add(new LiteralControl("\r\n                                "));
        priceCell.Controls.Add(totalLabel);
        priceCell.Controls.Add(new LiteralControl("\r\n                            "));
        row.Cells.Add(priceCell);

        return row;
    }

    /// <summary>
    /// CompiledTemplateBuilder turns AddInvoiceLine into the item template, so the repeater calls
    /// it once per data item with that item's RepeaterItem.
    /// </summary>
    Repeater CreateInvoiceRepeater(string id)
    {
        Repeater repeater = new Repeater();
        repeater.ItemTemplate = new CompiledTemplateBuilder(AddInvoiceLine);
        repeater.ID = id;
        return repeater;
    }

    /// <summary>
    /// The template only adds an empty Literal and subscribes to its DataBinding event. The item's
    /// data exists only while the item is being bound, so the text is filled then.
    /// </summary>
    void AddInvoiceLine(Control container)
    {
        Literal line = new Literal();
        line.DataBinding += BindInvoiceLine;
        container.Controls.Add(line);
    }

    void BindInvoiceLine(object sender, EventArgs e)
    {
        Literal line = (Literal)sender;
        // The Literal's binding container is the RepeaterItem that the template was instantiated
        // into. Its DataItem must be a GetWorkloadInventoryForDispatches_Result, or the cast
        // throws InvalidCastException.
        RepeaterItem container = (RepeaterItem)line.BindingContainer;
        GetWorkloadInventoryForDispatches_Result item = (GetWorkloadInventoryForDispatches_Result)container.DataItem;

        // Example: with BadCount 2, argument {5} is empty, so the condemned row shows "2 x size
        // condemned". With BadCount 0, {5} becomes a display: none style and that row is hidden.
        // The item line's price comes from LineTotal applied to the data item, while the condemned
        // price always comes from LineTotal(0).
        line.Text = String.Format(InvoiceLineFormat,
            ShowHeader(container.DataItem),
            item.ItemType,
            item.ItemCount,
            item.Size,
            LineTotal(container.DataItem),
            item.BadCount > 0 ? string.Empty : "style='display: none';",
            item.BadCount,
            LineTotal(0));
    }
}
