/*
 * Starts the Windows Forms application and shows Form1 in a loop. Each call to Application.Run
 * blocks until that window's message loop ends; Main then clears the four entered-address strings
 * and opens a new Form1. Globale holds public static fields that the forms share, so their values
 * last for the whole process rather than for one window. Form1 and Interfacecs each release their
 * designer-created components when disposed.
 */
using System;
using System.Windows.Forms;

namespace AP8_Torreto
{
    // Form principal (généré par le designer)
    public partial class Form1 : Form
    {
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, meaning Dispose was called
            // directly; on the finalizer path other managed objects may already be finalized and
            // must not be touched. The null check covers a form whose designer created no
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whatever disposing is, so the Form base class can free its window
            // handle and its own resources.
            base.Dispose(disposing);
        }
    }

    // Form secondaire (généré par le designer)
    public partial class Interfacecs : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    // Point d'entrée et logique principale
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for COM-based features
        /// such as the clipboard and common dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // This runs once, before the first form exists and outside the loop. Its text
            // rendering default can only be set before any window is created, so calling it again
            // on a later pass would throw.
            ApplicationConfiguration.Initialize();

            // Boucle BIG = 1
            int BIG = 1;
            // BIG is not changed in the body, so each return from Application.Run builds a fresh
            // Form1. A new instance is needed because the closed main form has already been
            // disposed.
            while (1 == BIG)
            {
                // Démarre la boucle de messages sur le formulaire principal attendu (Form1)
                // Lorsqu'un Application.Exit() est appelé depuis l'UI, la boucle sera interrompue.
                Application.Run(new Form1());

                // Après la sortie de Application.Run, réinitialiser les IPs
                Globale.o1 = "";
                // Main resets only o1 to o4. CIDR, IPA and the mask, class and subnet strings in
                // Globale are left as they were and carry into the next window.
                Globale.o2 = "";
                Globale.o3 = "";
                Globale.o4 = "";
            }
        }
    }

    // Classe de variables globales
    // Ces champs sont publics/statiques et partagés entre les formulaires.
    internal class Globale
    {
        // IP saisie (installation)
        public static int CIDR = 0;
        /// <summary>
        /// Being static, these fields are set up once when the class is first used, and every form
        /// reads and writes the same copies.
        /// </summary>
        public static string o1 = "";
        public static string o2 = "";
        public static string o3 = "";
        public static string o4 = "";

        // IPA saisie (calcul sous-réseaux)
        public static string IPA = "";
        public static int CIDRA = 0;

        // Masque / réseau / hôtes (utilisés par les champs et fonctions)
        public static string Mdecimal = "";
        public static string m1 = "";
        public static string m2 = "";
        public static string m3 = "";
        public static string m4 = "";
        public static string Mbinaire = "";
        public static string Mclasse = "";
        public static string Adresse = "";
        public static string hote = "";
        public static string sReseau = "";

        // Bits
        public static string b1 = "", b2 = "", b3 = "", b4 = "", b5 = "", b6 = "", b7 = "", b8 = "", b9 = "", b0 = "";
        public static string b10 = "", b11 = "", b12 = "", b13 = "", b14 = "", b15 = "", b16 = "", b17 = "", b18 = "", b19 = "";
        public static string b20 = "", b21 = "", b22 = "", b23 = "", b24 = "", b25 = "", b26 = "", b27 = "", b28 = "", b29 = "";
        public static string b30 = "", b31 = "", b32 = "";

        // Masques reconstruits
        public static string M1 = "";
        public static string M2 = "";
        public static string M3 = "";
        public static string M4 = "";
        public static string M5 = "";
        public static string M6 = "";
        public static string M7 = "";
        public static string M8 = "";
        public static string M9 = "";
        public static string M10 = "";
        public static string M11 = "";
        public static string M12 = "";
        public static string M13 = "";
        public static string M14 = "";
        public static string M15 = "";
        public static string M16 = "";
        public static string M17 = "";
        public static string M18 = "";
        public static string M19 = "";
        public static string M20 = "";
        public static string M21 = "";
        public static string M22 = "";
        public static string M23 = "";
        public static string M24 = "";
        public static string M25 = "";
        public static string M26 = "";
        public static string M27 = "";
        public static string M28 = "";
        public static string M29 = "";
        public static string M30 = "";
        public static string M31 = "";
        public static string M32 = "";

        // Adresses réseau calculées (groupées par 4)
        public static string Areseau = "", Areseau2 = "", Areseau3 = "", Areseau4 = "", Areseau5 = "", Areseau6 = "", Areseau7 = "", Areseau8 = "";
        public static string Areseau9 = "", Areseau10 = "", Areseau11 = "", Areseau12 = "", Areseau13 = "", Areseau14 = "", Areseau15 = "", Areseau16 = "";
        public static string Areseau17 = "", Areseau18 = "", Areseau19 = "", Areseau20 = "", Areseau21 = "", Areseau22 = "", Areseau23 = "", Areseau24 = "";
        public static string Areseau25 = "", Areseau26 = "", Areseau27 = "", Areseau28 = "", Areseau29 = "", Areseau30 = "", Areseau31 = "", Areseau32 = "";

        // Résultats additionnels
        public static string R1 = "", R2 = "", R3 = "", R4 = "";
        public static string RG = "";
    }
}
