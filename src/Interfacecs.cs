/*
 * Splits a network into subnets of a longer prefix: the base prefix is Globale.CIDR, left by a
 * successful Form1.Calculer, and the new prefix comes from this form. Calculer shows the subnet
 * count and lists at most 32 subnet addresses.
 */
using System;
using System.Windows.Forms;

namespace AP8_Torreto
{
    public partial class Interfacecs
    {
        private System.ComponentModel.IContainer components = null;
        internal TextBox txtIPA, txtCIDRA;
        internal Button btnCalculer;
        internal Label lblNombre;
        internal ListBox lstReseaux;

        public Interfacecs()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Calcul des sous-réseaux";
            Width = 400;
            Height = 420;
            Form1.Ajouter(this, new Label(), "Adresse / nouveau CIDR :", 10, 12, 150);
            txtIPA = Form1.Ajouter(this, new TextBox(), "", 160, 10, 120);
            txtCIDRA = Form1.Ajouter(this, new TextBox(), "", 290, 10, 30);
            btnCalculer = Form1.Ajouter(this, new Button(), "Calculer", 10, 45, 100);
            Form1.Ajouter(this, new Label(), "Sous-réseaux :", 120, 50, 90);
            lblNombre = Form1.Ajouter(this, new Label(), "", 210, 50, 150);
            lstReseaux = Form1.Ajouter(this, new ListBox(), "", 10, 80, 360);
            lstReseaux.Height = 290;
            btnCalculer.Click += (s, e) => Form1.Signaler(Calculer());
        }

        // Message d'erreur, ou null une fois les sous-réseaux affichés
        internal string Calculer()
        {
            Globale.IPA = txtIPA.Text;
            // On a parse failure CIDRA is set to 0, which the check below rejects.
            bool prefixe = int.TryParse(txtCIDRA.Text, out Globale.CIDRA);
            string[] octets = Globale.IPA.Split('.');
            if (octets.Length != 4 || Form1.Assembler(octets, out long ip) > 0) return "L'adresse doit être de la forme a.b.c.d, chaque nombre de 0 à 255.";
            if (!prefixe || Globale.CIDRA <= Globale.CIDR || Globale.CIDRA > 32) return "Le nouveau CIDR doit être un nombre entier de " + (Globale.CIDR + 1) + " à 32.";
            // For 24 to 26 this gives 4 subnets, each 1 << 6 = 64 addresses apart.
            long nombre = 1L << Globale.CIDRA - Globale.CIDR;
            Globale.sReseau = nombre.ToString();
            lblNombre.Text = Globale.sReseau;
            // Clearing comes only after validation, so rejected input leaves the list and
            // Globale.sReseau as they were.
            lstReseaux.Items.Clear();
            long reseau = ip & 0xFFFFFFFFL << 32 - Globale.CIDR;
            for (long i = 0; i < Math.Min(nombre, 32); i++)
                lstReseaux.Items.Add(Form1.Pointee(reseau + (i << 32 - Globale.CIDRA)));
            return null;
        }
    }
}
