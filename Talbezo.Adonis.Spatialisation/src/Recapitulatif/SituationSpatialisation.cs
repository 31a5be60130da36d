/*
 * Shows a tree of Dispositif nodes with their Bloc children and, when a node is selected, writes a
 * text summary of that unit's spatialisation into the lower text box. RemplirBranche builds the
 * tree and records each node's unit in mItems. The AfterSelect handler looks the selected node up
 * there and passes its unit to remplirResultatSpatialisation. That method walks the unit with an
 * ObjetMetierParcours visitor, tallies plots, individuals and ZHE in closures, and then queries
 * SpatialisationUtil and ModelMetierServices for completion, remaining treatments and anomalies
 * before composing the lines.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#region <== USINGS ==> 

#endregion

namespace Talbezo.Adonis.Spatialisation.Recapitulatif
{
    public class SituationSpatialisation : UserControl
    {
        private IContainer components;
        private TreeView mTreeView;
        private TextBox mTxtResult;
        /// <summary>
        /// Links each tree node to the unit it displays; it is cleared together with the nodes on
        /// every public RemplirBranche call, so no node from an earlier fill can resolve to an old
        /// unit.
        /// </summary>
        private Dictionary<TreeNode, UniteDeParcours> mItems = new Dictionary<TreeNode, UniteDeParcours>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mTreeView = new TreeView();
            this.mTxtResult = new TextBox();
            base.SuspendLayout();
            this.mTreeView.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.mTreeView.Indent = 0x1f;
            this.mTreeView.Location = new Point(5, 0);
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.ShowRootLines = false;
            this.mTreeView.Size = new Size(0x1b4, 170);
            this.mTreeView.TabIndex = 5;
            this.mTreeView.AfterSelect += new TreeViewEventHandler(this.mTreeView_AfterSelect);
            this.mTxtResult.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
            this.mTxtResult.Location = new Point(5, 0xb0);
            this.mTxtResult.Multiline = true;
            this.mTxtResult.Name = "mTxtResult";
            this.mTxtResult.Size = new Size(0x1b4, 0xe1);
            this.mTxtResult.TabIndex = 6;
            base.AutoScaleDimensions = new SizeF(192f, 192f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.mTxtResult);
            base.Controls.Add(this.mTreeView);
            base.Name = "SituationSpatialisation";
            base.Size = new Size(0x1c3, 0x1a0);
            base.ResumeLayout(false);
        }

        public SituationSpatialisation()
        {
            this.InitializeComponent();
        }

       

        /// <summary>
        /// Remplit l'arbre avec les dispositifs et leurs blocs
        /// </summary>
        /// <param name="dispositifs"></param>
        public void RemplirBranche(IList<Dispositif> dispositifs)
        {
            // BeginUpdate and EndUpdate bracket the whole rebuild so the tree repaints once
            // instead of once per node.
            mTreeView.BeginUpdate();
            mTreeView.Nodes.Clear();
            mItems.Clear();
            // The designer starts with root lines hidden; they are switched on once the tree is
            // filled so dispositif roots get their expand lines.
            mTreeView.ShowRootLines = true;
            foreach (Dispositif dispositif in dispositifs)
            {
                //ajout du dispositif dans la liste
                TreeNode dispositifNode = new TreeNode(UniteParcoursServices.GetSymbole(dispositif, true));
                // Each TreeNode is created just above, so this key is never a duplicate.
                mItems.Add(dispositifNode, dispositif);

                // Bloc children are attached before the dispositif node joins the tree.
                RemplirBranche(dispositif.Blocs, dispositifNode);

                //ajout de la branche complete dans le noeud principal
                mTreeView.Nodes.Add(dispositifNode);
                // Expanding after the node is in the tree shows every dispositif's blocs at once.
                dispositifNode.Expand();
            }
            mTreeView.EndUpdate();
        }

        /// <summary>
        /// Ajoute sur la branche les blocs.
        /// </summary>
        /// <param name="blocs"></param>
        /// <param name="parentNode"></param>
        private void RemplirBranche(IList<Bloc> blocs, TreeNode parentNode)
        {
            // Only one level is shown: sous-blocs get no nodes of their own.
            foreach (Bloc b in blocs)
            {
                //ajout du bloc dans la liste
                TreeNode blocNode = new TreeNode(UniteParcoursServices.GetSymbole(b, true));
                mItems.Add(blocNode, b);

                parentNode.Nodes.Add(blocNode);
            }
        }

        /// <summary>
        /// Methode permettant de remplir le resultat de la spatialisation
        /// </summary>
        /// <param name="unite"></param>
        private void remplirResultatSpatialisation(UniteDeParcours unite)
        {
            // These counters and lists are captured by the visitor delegates below and hold their
            // final values only after Parcours returns.
            int nbMort = 0;
            List<Traitement> trtSpatialise = new List<Traitement>();
            List<ParcelleUnitaire> puTrtFaux = new List<ParcelleUnitaire>();
            List<ObjetMetier> inds = new List<ObjetMetier>();
            List<ZHEAvecEpaisseur> zhesTraitementInconnus = new List<ZHEAvecEpaisseur>();


            // Gathers every visited plot, individual and ZHE, so anomalies can later be limited to
            // objects under this unit.
            List<ObjetMetier> children = new List<ObjetMetier>();

            ObjetMetierParcours visiteur = new ObjetMetierParcours();
            visiteur.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> args)
                    {
                        ParcelleUnitaire pu = args.ObjetParcouru;
                        children.Add(pu);
                        // A plot flagged with a wrong treatment counts only as bad, even if it has
                        // a Traitement; a plot that is not flagged and has a null Traitement
                        // counts in neither list.
                        if (SpatialisationUtil.IsTraitementFaux(pu, true))
                            puTrtFaux.Add(pu);
                        else if (pu.Traitement != null)
                            trtSpatialise.Add(pu.Traitement);
                        // Only surfacic plots are counted as missing here; dead individuals are
                        // counted in their own handler.
                        if (pu is PUSurfacique && ModelMetierServices.EstMort(pu))
                            nbMort++;
                    };
            visiteur.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> args)
                    {
                        Individu ind = args.ObjetParcouru;
                        children.Add(ind);
                        inds.Add(ind);
                        if (ModelMetierServices.EstMort(ind))
                            nbMort++;
                    };
            visiteur.ParcoursZhe += delegate(object source, ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur> args)
                    {
                        ZHEAvecEpaisseur zhe = args.ObjetParcouru;
                        children.Add(zhe);
                        // le test sur le type de l'unité est inutile en pratique, mais valide l'hypothèse que seul les bloc peuvent avoir des ZHE
                        if (!(zhe.UniteDeParcours is PUIndividuel) && zhe.NatureZHE.IsTraitementInconnu())
                            zhesTraitementInconnus.Add(zhe);
                    };
            // The three handlers fire during this call.
            visiteur.Parcours(unite);

            bool isSansTirage = SpatialisationUtil.IsSansTirage(unite);

            StringBuilder resultat = new StringBuilder();
            // " - " remains when the unit is sans tirage; otherwise the unit's completion gives
            // Oui or Non.
            string ouiNon = " - ";
            if (!isSansTirage)
            {
                if (SpatialisationUtil.IsSpatialisationComplete(unite))
                    ouiNon = "Oui";
                else
                    ouiNon = "Non";
            }

            // For a dispositif the label is replaced by the number of complete blocs, even when
            // sans tirage: 2 complete blocs out of 3 print "2".
            if (unite is Dispositif)
            {
                Dispositif disp = unite as Dispositif;
                int nbBlocSpatialises = 0;
                foreach (Bloc b in disp.Blocs)
                {
                    if (SpatialisationUtil.IsSpatialisationComplete(b))
                        nbBlocSpatialises++;
                }
                ouiNon = nbBlocSpatialises.ToString();
            }

            resultat.AppendLine("Bloc(s) spatialisé(s) : " + ouiNon);
            resultat.AppendLine("Traitement(s) spatialisé(s) : " + trtSpatialise.Count);

            resultat.AppendLine(remplirTraitementRestants(unite));

            // For example, 1 ZHE with unknown treatment and 2 flagged plots print 3.
            resultat.AppendLine("Mauvais traitement(s) : " + (zhesTraitementInconnus.Count + puTrtFaux.Count));

            resultat.AppendLine("Individu(s) (ou pu) manquant(s) : " + nbMort);

            // Anomalies are stored on the parent dispositif, so its list is read and then filtered
            // to this unit's children.
            Dispositif dispositifS = ModelMetierServices.DispositifParent(unite);
            // The individual count is printed only when the dispositif does not use surfacic
            // plots.
            if (!dispositifS.PuSurfacique)
                resultat.AppendLine("Individu(s) spatialisé(s) : " + inds.Count);
            int nbAnomaliesCalcul = 0;
            foreach (Anomalie a in dispositifS.Anomalies)
            {
                // An object that is not a ParcelleUnitaire becomes null through "as" and is never
                // found in puTrtFaux, so it is counted if it lies under this unit.
                if (a.TypeAnomalie == TypeAnomalie.IndividuMauvaisTraitement && children.Contains(a.ObjetMetier) && !puTrtFaux.Contains(a.ObjetMetier as ParcelleUnitaire))
                    nbAnomaliesCalcul++;
            }
            // ZHE with unknown treatment are added here as well, so they appear both in this line
            // and in the bad treatment line.
            resultat.AppendLine("Anomalie(s) déclarée(s) : " + (nbAnomaliesCalcul + zhesTraitementInconnus.Count));

            mTxtResult.Text = resultat.ToString();
        }

        /// <summary>
        /// Builds the remaining-treatments line. A sans tirage dispositif uses its own remaining
        /// list. Any other dispositif sums the remaining lists of each bloc and each of its
        /// sous-blocs. A non-dispositif unit uses its own list, or " - " when sans tirage.
        /// </summary>
        private static string remplirTraitementRestants(UniteDeParcours unite)
        {
            bool isSansTirage = SpatialisationUtil.IsSansTirage(unite);
            Dispositif disp = unite as Dispositif;

            List<Traitement> trtsRestants;
            List<Traitement> trtsSpatialises;
            if (disp != null)
            {
                // Both out lists from this call are used only in the sans tirage case; otherwise
                // the loop overwrites them.
                SpatialisationUtil.TraitementsDisponibles(disp, out trtsRestants, out trtsSpatialises);

                if (isSansTirage)
                    return "Traitement(s) restant(s): " + trtsRestants.Count;

                List<Traitement> resultats = new List<Traitement>();
                foreach (Bloc b in disp.Blocs)
                {
                    SpatialisationUtil.TraitementsDisponibles(b, out trtsRestants, out trtsSpatialises);
                    // Counts add up across the two levels, so a treatment listed for both a bloc
                    // and its sous-bloc is counted at each.
                    resultats.AddRange(trtsRestants);
                    foreach (SousBloc sb in b.SousBlocs)
                    {
                        SpatialisationUtil.TraitementsDisponibles(sb, out trtsRestants, out trtsSpatialises);
                        resultats.AddRange(trtsRestants);
                    }
                }
                return "Traitement(s) restant(s): " + resultats.Count;
            }
            else
            {
                if (!isSansTirage)
                {
                    // "as" gives null when the unit is not an AbstractBloc.
                    SpatialisationUtil.TraitementsDisponibles(unite as AbstractBloc, out trtsRestants, out trtsSpatialises);
                    return "Traitement(s) restant(s): " + trtsRestants.Count;
                }
            }
            return "Traitement(s) restant(s): - ";
        }

        /// <summary>
        /// Methode permettant de remplir la situation spatialisation de l'unité sélectionnée.
        /// </summary>
        private void mTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every node in the tree was registered in mItems when it was built, so the lookup
            // resolves the selected node to its unit.
            this.remplirResultatSpatialisation(this.mItems[e.Node]);
        }
    }
}
