/*
 * Tests drive the forms through their internal controls and check both the labels and the static
 * Globale fields. Since Globale is shared, some tests first run a valid calculation and then check
 * that a later call leaves those values alone or builds on them. Subnet tests open Interfacecs
 * through the Form1 button after setting the base prefix.
 */
using System.Linq;
using System.Windows.Forms;
using AP8_Torreto;
using Xunit;

public class Tests
{
    /// <summary>
    /// Expects at least four dot-separated parts in ip.
    /// </summary>
    static Form1 Saisir(string ip, string cidr)
    {
        var f = new Form1();
        var o = ip.Split('.');
        f.txtO1.Text = o[0]; f.txtO2.Text = o[1]; f.txtO3.Text = o[2]; f.txtO4.Text = o[3];
        f.txtCIDR.Text = cidr;
        f.Show();
        return f;
    }

    [Fact]
    public void Form1MontreSesControles()
    {
        var f = new Form1();
        f.Show();
        Control[] c = { f.txtO1, f.txtO2, f.txtO3, f.txtO4, f.txtCIDR, f.btnCalculer, f.btnSousReseaux, f.btnReinitialiser };
        // Eight inputs and buttons plus five result labels, all visible and owned by the form.
        Assert.All(c.Concat(f.lblResultats), x => Assert.True(x.Visible && x.Parent == f));
    }

    [Fact]
    public void CalculerAfficheLesResultats()
    {
        var f = Saisir("192.168.1.77", "26");
        f.btnCalculer.PerformClick();
        Assert.Equal(new[] { "255.255.255.192", "11111111.11111111.11111111.11000000", "C", "192.168.1.64", "62" }, f.lblResultats.Select(l => l.Text));
        // With /26, 77 masked by 192 gives 64 as last network octet, and 2^6 - 2 = 62 hosts.
        Assert.Equal("192.168.1.77/26 255.255.255.192 C 192.168.1.64 62", string.Join(".", Globale.o1, Globale.o2, Globale.o3, Globale.o4) + "/" + Globale.CIDR
            + " " + string.Join(".", Globale.m1, Globale.m2, Globale.m3, Globale.m4) + " " + Globale.Mclasse + " " + Globale.Adresse + " " + Globale.hote);
    }

    [Theory]
    [InlineData("127", "A"), InlineData("128", "B"), InlineData("191", "B"), InlineData("192", "C")]
    [InlineData("223", "C"), InlineData("224", "D"), InlineData("239", "D"), InlineData("240", "E")]
    public void ClasseSelonLePremierOctet(string premier, string classe)
    {
        Assert.Null(Saisir(premier + ".0.0.1", "8").Calculer());
        Assert.Equal(classe, Globale.Mclasse);
    }

    [Theory]
    [InlineData("0", "0.0.0.0 0.0.0.0 4294967294"), InlineData("32", "255.255.255.255 200.1.2.3 0")]
    public void HotesAuxBornesDuCIDR(string cidr, string attendu)
    {
        Saisir("200.1.2.3", cidr).Calculer();
        Assert.Equal(attendu, Globale.Mdecimal + " " + Globale.Adresse + " " + Globale.hote);
    }

    [Theory]
    [InlineData("10.20.256.1", "24", "L'octet 3"), InlineData("10.20.30.1", "33", "Le CIDR")]
    public void SaisieInvalideNeChangeRien(string ip, string cidr, string debut)
    {
        // A valid /12 call on another form sets the Globale values that the invalid input must
        // leave unchanged.
        Saisir("10.20.30.40", "12").Calculer();
        var f = Saisir(ip, cidr);
        Assert.StartsWith(debut, f.Calculer());
        Assert.Equal("255.240.0.0 10.16.0.0 1048574 12", Globale.Mdecimal + " " + Globale.Adresse + " " + Globale.hote + " " + Globale.CIDR);
        Assert.All(f.lblResultats, l => Assert.Equal("", l.Text));
    }

    [Fact]
    public void ReinitialiserTermineApplicationRun()
    {
        var f = new Form1();
        f.Shown += (s, e) => f.btnReinitialiser.PerformClick();
        Globale.o1 = "10";
        // The click during Shown makes Application.Exit end the message loop, so Run returns.
        Application.Run(f);
        Assert.True(f.IsDisposed);
        // A new form reads Globale.o1 when built, so the value set before the run shows in the
        // first box.
        Assert.Equal("10", new Form1().txtO1.Text);
    }

    static Interfacecs SousReseaux(string cidr, string ipa, string cidra)
    {
        var f = Saisir("192.168.1.0", cidr);
        // Sets Globale.CIDR, which the subnet window uses as its base prefix.
        f.Calculer();
        f.btnSousReseaux.PerformClick();
        // Last picks the newest subnet window, as earlier tests can leave others open.
        var s = Application.OpenForms.OfType<Interfacecs>().Last();
        s.txtIPA.Text = ipa;
        s.txtCIDRA.Text = cidra;
        return s;
    }

    [Fact]
    public void SousReseauxDepuisForm1()
    {
        var s = SousReseaux("24", "192.168.1.0", "26");
        s.btnCalculer.PerformClick();
        Assert.Equal("4 26 4", s.lblNombre.Text + " " + Globale.CIDRA + " " + Globale.sReseau);
        Assert.Equal(new[] { "192.168.1.0", "192.168.1.64", "192.168.1.128", "192.168.1.192" }, s.lstReseaux.Items.Cast<string>());
    }

    [Fact]
    public void SousReseauxLimitesA32Lignes()
    {
        var s = SousReseaux("16", "172.16.5.9", "24");
        s.Calculer();
        Assert.Equal("256 32 172.16.0.0 172.16.31.0", s.lblNombre.Text + " " + s.lstReseaux.Items.Count + " " + s.lstReseaux.Items[0] + " " + s.lstReseaux.Items[31]);
    }

    [Theory]
    [InlineData("192.168.1.0", "24", "Le nouveau CIDR"), InlineData("192.168.1.0", "33", "Le nouveau CIDR")]
    [InlineData("192.168.1", "26", "L'adresse"), InlineData("192.168.1.300", "26", "L'adresse")]
    public void SousReseauxSaisieInvalide(string ipa, string cidra, string debut)
    {
        // A marker value shows that rejected input never writes the subnet count.
        Globale.sReseau = "avant";
        var s = SousReseaux("24", ipa, cidra);
        Assert.StartsWith(debut, s.Calculer());
        Assert.Equal("avant", Globale.sReseau);
        Assert.Empty(s.lstReseaux.Items);
    }
}
