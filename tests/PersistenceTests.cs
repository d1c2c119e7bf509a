/*
 * Round-trip tests for the RtIO persistence routines. Line settings go through a binary stream, an
 * XML node and an ini file. The tests also cover text encoding for ini files and streams, dotted
 * component references, and property links that keep two component properties equal. Each round
 * trip writes into one container, copies it through its text or stream form, reads into a new
 * settings object and compares the result with Same.
 */
using System.Drawing.Drawing2D;
using Borland.Vcl;
using RtIO.Units;
using RtStyles;
using Xunit;

public class PersistenceTests
{
    /// <summary>
    /// Sets each field that Same compares, and the gradient as well.
    /// </summary>
    static TRtLineSettings Styled()
    {
        var l = new TRtLineSettings(null);
        l.Color = unchecked((int)0xFF102030);
        l.Width = 2.5f;
        l.DashStyle = DashStyle.DashDot;
        l.Visible = true;
        l.Gradient.Visible = true;
        l.Gradient.Style = TRtGradientStyle.Radial;
        return l;
    }

    /// <summary>
    /// XML and ini round trips are compared with Gradient false, so gradient fields are checked
    /// only for the stream.
    /// </summary>
    static void Same(TRtLineSettings A, TRtLineSettings B, bool Gradient)
    {
        Assert.Equal(A.Color, B.Color);
        Assert.Equal(A.Width, B.Width);
        Assert.Equal(A.DashStyle, B.DashStyle);
        Assert.Equal(A.Visible, B.Visible);
        if (Gradient) { Assert.Equal(A.Gradient.Visible, B.Gradient.Visible); Assert.Equal(A.Gradient.Style, B.Gradient.Style); }
    }

    [Fact]
    public void LineStyleRoundTripsThroughStreamXmlAndIni()
    {
        var a = Styled();
        var ms = new TMemoryStream();
        // The simple part and the full settings go into one stream, and the reads below follow the
        // same order.
        RtIO.Units.RtIO.ToStream(ms, (TRtSimpleLineSettings)a);
        RtIO.Units.RtIO.ToStream(ms, a);
        ms.Position = 0;
        var b = new TRtLineSettings(null);
        RtIO.Units.RtIO.FromStream(ms, (TRtSimpleLineSettings)b);
        // The gradient is already restored by the read through the simple-settings cast.
        Assert.True(b.Gradient.Visible);
        Assert.Equal(TRtGradientStyle.Radial, b.Gradient.Style);
        RtIO.Units.RtIO.FromStream(ms, b);
        Same(a, b, true);
        // The two reads together use up exactly the bytes that were written.
        Assert.Equal(ms.Size, ms.Position);

        var doc = new TXMLDocument("Root");
        RtIO.Units.RtIO.ToNode(doc.DocumentElement, a, "Line");
        // Reparsing the XML text makes the read depend on what was serialized, not on the node in
        // memory.
        var doc2 = new TXMLDocument { XML = doc.XML };
        var c = new TRtLineSettings(null);
        RtIO.Units.RtIO.FromNode(doc2.DocumentElement, c, "Line");
        Same(a, c, false);

        var ini = new TMemIniFile("");
        RtIO.Units.RtIO.ToIni(ini, "S", "Frame", a);
        var ini2 = new TMemIniFile("");
        ini2.SetText(ini.GetText());
        var d = new TRtLineSettings(null);
        RtIO.Units.RtIO.FromIni(ini2, "S", "Frame", d);
        Same(a, d, false);
    }

    [Fact]
    public void TextWithLineBreaksSurvivesIniAndStreamEncoding()
    {
        string text = "two\rlines ä";
        // The carriage return is encoded away, so the value stays on a single ini line.
        Assert.DoesNotContain("\r", RtIO.Units.RtIO.EncodeForIni(text));
        var ms = new TMemoryStream();
        RtIO.Units.RtIO.EncodeToStream(ms, text);
        ms.Position = 0;
        Assert.Equal(text, RtIO.Units.RtIO.DecodeFromStream(ms));
    }

    [Fact]
    public void ComponentReferencesAreDottedOwnerPaths()
    {
        var form = new TForm(null) { Name = "RefForm" };
        var label = new RtRichLabel.TRtRichLabel(form) { Name = "Label1" };
        try
        {
            // A reference is the owner's name and the component's name, joined by a dot.
            Assert.Equal("RefForm.Label1", RtIO.Units.RtIO.GetComponentRef(label));
            Assert.Same(label, RtIO.Units.RtIO.GetComponentFromRef("RefForm.Label1"));
            // A name that no owned component has yields null.
            Assert.Null(RtIO.Units.RtIO.GetComponentFromRef("RefForm.Nothing"));
        }
        finally { form.Free(); }
    }

    [Fact]
    public void PropertyLinkKeepsTwoPropertiesInStep()
    {
        var form = new TForm(null) { Name = "LinkForm" };
        var managed = new RtRichLabel.TRtRichLabel(form) { Name = "Managed" };
        var linked = new RtRichLabel.TRtRichLabel(form) { Name = "Linked" };
        try
        {
            linked.Angle = 45;
            var links = new RtPropertyLink.TRtPropertyLinks(managed, "Angle");
            links.Items.Add("LinkForm.Linked.Angle");
            // UpdateLinkNames copies the linked value, 45, into the managed property.
            links.UpdateLinkNames();
            Assert.Equal(45f, managed.Angle);
            links.SetLink(90.0);
            Assert.Equal(90f, linked.Angle);
            var other = new TStringList();
            other.Add("LinkForm.Linked.Caption");
            links.Items = other;
            links.UpdateLinkNames();
            // After the items are replaced with a Caption link, SetLink no longer writes Angle,
            // which keeps 90.
            links.SetLink(10.0);
            Assert.Equal(90f, linked.Angle);
        }
        finally { form.Free(); }
    }
}
