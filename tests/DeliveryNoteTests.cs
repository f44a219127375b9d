/*
 * Checks the delivery note page reached by query string: an existing dispatch fills the note,
 * while an unknown or non-numeric id gives the empty note.
 */
using System.Threading.Tasks;
using Xunit;

public class DeliveryNoteTests
{
    [Fact]
    public async Task NoteShowsTheDispatch()
    {
        // No sign-in is made here, unlike for the routed dispatch page.
        var page = await new Site().Get("/DeliveryNote.aspx?DispatchId=3");

        Assert.Equal("3", Site.Text(page, "DispatchIdLabel"));
        Assert.Equal("Mountain Lodge", Site.Text(page, "CustomerName"));
        Assert.Equal("ML-2001", Site.Text(page, "PrelistLabel"));
        Assert.Matches("<td>SEAL-D</td>\\s*<td>Laundry</td>", page);
        Assert.Equal("1", Site.Text(page, "NumberOfBagsLabel"));
    }

    [Fact]
    public async Task ValueThatNamesNoDispatch_GivesTheEmptyNote()
    {
        // 99 parses but names no dispatch, while abc does not parse at all; both must give the
        // same empty note with a count of 0.
        foreach (var query in new[] { "?DispatchId=99", "?DispatchId=abc" })
        {
            var page = await new Site().Get("/DeliveryNote.aspx" + query);

            Assert.Equal("", Site.Text(page, "CustomerName"));
            Assert.Equal("0", Site.Text(page, "NumberOfBagsLabel"));
        }
    }
}
