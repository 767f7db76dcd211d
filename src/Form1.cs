/*
 * Builds a window where four octets and a prefix length are typed, then shows the mask in decimal
 * and binary, the address class, the network address and the host count. Calculer reads the text
 * boxes, stores the inputs and each result in the static Globale fields, then fills the result
 * labels; any message it returns is shown by Signaler. The subnet window reuses Ajouter, Assembler
 * and Pointee and reads Globale.CIDR, so a successful Calculer must come first for it to use the
 * right base prefix.
 */
using System;
using System.Windows.Forms;

namespace AP8_Torreto
{
    // Absent de net48
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, as WinForms rejects this call afterwards.
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }

    public partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        internal TextBox txtO1, txtO2, txtO3, txtO4, txtCIDR;
        internal Button btnCalculer, btnSousReseaux, btnReinitialiser;
        // Résultats : masque, masque binaire, classe, adresse réseau, hôtes
        internal Label[] lblResultats = new Label[5];

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Calcul d'adresse IPv4";
            Width = 470;
            Height = 280;
            Ajouter(this, new Label(), "Adresse IP / CIDR :", 10, 12, 120);
            txtO1 = Ajouter(this, new TextBox(), Globale.o1, 130, 10, 40);
            txtO2 = Ajouter(this, new TextBox(), Globale.o2, 175, 10, 40);
            txtO3 = Ajouter(this, new TextBox(), Globale.o3, 220, 10, 40);
            txtO4 = Ajouter(this, new TextBox(), Globale.o4, 265, 10, 40);
            txtCIDR = Ajouter(this, new TextBox(), "", 320, 10, 30);
            btnCalculer = Ajouter(this, new Button(), "Calculer", 10, 45, 100);
            btnSousReseaux = Ajouter(this, new Button(), "Sous-réseaux", 120, 45, 100);
            btnReinitialiser = Ajouter(this, new Button(), "Réinitialiser", 230, 45, 100);
            string[] titres = { "Masque :", "Masque binaire :", "Classe :", "Adresse réseau :", "Hôtes :" };
            for (int i = 0; i < 5; i++)
            {
                Ajouter(this, new Label(), titres[i], 10, 85 + 28 * i, 110);
                lblResultats[i] = Ajouter(this, new Label(), "", 130, 85 + 28 * i, 300);
            }
            btnCalculer.Click += (s, e) => Signaler(Calculer());
            btnSousReseaux.Click += (s, e) => new Interfacecs().Show();
            btnReinitialiser.Click += (s, e) => Application.Exit();
        }

        /// <summary>
        /// Height is fixed at 23; the control comes back typed as T so the caller can keep it in a
        /// typed field.
        /// </summary>
        internal static T Ajouter<T>(Control parent, T controle, string texte, int x, int y, int largeur) where T : Control
        {
            controle.Text = texte;
            controle.SetBounds(x, y, largeur, 23);
            parent.Controls.Add(controle);
            return controle;
        }

        internal static void Signaler(string erreur)
        {
            // A null message means success, so no dialog appears.
            if (erreur != null) MessageBox.Show(erreur, "Erreur de saisie");
        }

        // Adresse sur 32 bits ; renvoie le rang (1 à 4) du premier octet invalide, ou 0
        internal static int Assembler(string[] octets, out long adresse)
        {
            adresse = 0;
            for (int i = 0; i < 4; i++)
            {
                // byte.TryParse rejects empty text, negatives and values over 255, so "256" in the
                // third box returns 3.
                if (!byte.TryParse(octets[i], out byte octet)) return i + 1;
                adresse = adresse << 8 | octet;
            }
            return 0;
        }

        // Octets pointés, en décimal ou en binaire
        internal static string Pointee(long adresse, int bas = 10)
        {
            string[] octets = new string[4];
            for (int i = 0; i < 4; i++)
                octets[i] = Convert.ToString(adresse >> 24 - 8 * i & 255, bas).PadLeft(bas == 2 ? 8 : 1, '0');
            return string.Join(".", octets);
        }

        // Message d'erreur, ou null une fois les résultats affichés
        internal string Calculer()
        {
            // The octets are stored even when validation fails below; the other Globale results
            // are written only after both checks pass.
            Globale.o1 = txtO1.Text;
            Globale.o2 = txtO2.Text;
            Globale.o3 = txtO3.Text;
            Globale.o4 = txtO4.Text;
            int rang = Assembler(new[] { Globale.o1, Globale.o2, Globale.o3, Globale.o4 }, out long ip);
            if (rang > 0) return "L'octet " + rang + " doit être un nombre entier de 0 à 255.";
            if (!int.TryParse(txtCIDR.Text, out int cidr) || cidr < 0 || cidr > 32) return "Le CIDR doit être un nombre entier de 0 à 32.";
            Globale.CIDR = cidr;
            long masque = 0xFFFFFFFFL << 32 - cidr & 0xFFFFFFFFL;
            Globale.Mdecimal = Pointee(masque);
            string[] m = Globale.Mdecimal.Split('.');
            Globale.m1 = m[0];
            Globale.m2 = m[1];
            Globale.m3 = m[2];
            Globale.m4 = m[3];
            Globale.Mbinaire = Pointee(masque, 2);
            long premier = ip >> 24;
            // The first octet alone decides: below 128 A, below 192 B, below 224 C, below 240 D,
            // otherwise E.
            Globale.Mclasse = premier < 128 ? "A" : premier < 192 ? "B" : premier < 224 ? "C" : premier < 240 ? "D" : "E";
            Globale.Adresse = Pointee(ip & masque);
            // Two to the power of the free bits, minus network and broadcast: 26 gives 62, while
            // 31 and 32 give 0 through Math.Max.
            Globale.hote = Math.Max((1L << 32 - cidr) - 2, 0).ToString();
            string[] resultats = { Globale.Mdecimal, Globale.Mbinaire, Globale.Mclasse, Globale.Adresse, Globale.hote };
            for (int i = 0; i < 5; i++) lblResultats[i].Text = resultats[i];
            return null;
        }
    }
}
