/*
 * Models a block that sits under a Dispositif and holds either sub-blocks or unit plots. It
 * overrides the ObjetMetier tree members so that Id, Fils and visitors treat a Bloc as a node
 * between its Dispositif and its children.
 */
using System;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using System.Collections.Generic;
using System.Collections;
using Talbezo.Adonis.ModeleMetier.Utils;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    [objingid("7ea32078-26ca-11df-9ec2-001b772d4220")]
    public class Bloc : AbstractBloc
    {
        [objingid("2f8fc1bd-26cb-11df-9ec2-001b772d4220")]
        public Dispositif Dispositif;
        [objingid("55764670-26cb-11df-9ec2-001b772d4220")]
        public List<SousBloc> SousBlocs = new List<SousBloc>();

        #region Properties
        [XmlIgnore]
        public override ObjetMetier Parent
        {
            // The Dispositif field is the Parent. Setting Parent to null clears it, and any other
            // non-Dispositif value is silently ignored.
            get { return Dispositif; }
            set
            {
                Dispositif dispo = value as Dispositif;
                if (dispo != null || value==null)
                {
                    Dispositif = dispo;
                }
            }
        }

        [XmlIgnore]
        public override IList Fils
        {
            // Sub-blocks take precedence. The unit plots are returned only when SousBlocs is null
            // or empty. This list is the one the children's Id uses to number them.
            get
            {
                if ((SousBlocs == null) || (SousBlocs.Count == 0))
                {
                    return ParcellesUnitaire;
                }
                else
                {
                    return SousBlocs;
                }
            }
        }
        [XmlIgnore]
        public override Nullable<TypeUniteParcours> TypeUnite
        {
            get
            {
                return TypeUniteParcours.Bloc;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null type, or a type other than SousBloc or Parcelle, gives null here. This differs
        /// from the base version, which returns all of Fils.
        /// </summary>
        public override IList GetChildsFromType(Nullable<TypeUniteParcours> childType)
        {
            if (childType!=null)
            {
                if (childType.Value == TypeUniteParcours.SousBloc)
                {
                    return SousBlocs;
                }
                else if (childType.Value == TypeUniteParcours.Parcelle)
                {
                    return ParcellesUnitaire;
                }
            }
            
            return null;
        }


        /// <summary>
        /// Double dispatch: the visitor receives this object through its Bloc-specific method.
        /// </summary>
        public override void Accept(IObjetMetierVisiteur visiteur)
        {
            visiteur.VisiterBloc(this);
        }
        #endregion

    }
}
