using System;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements{

    /// <summary>
    /// Wird im Interactive Kontrol übergeben 
    /// </summary>
    public class InteractiveControlArgs : EventArgs{

        #region public...

        /// <summary>
        /// Der type mit dem Arbeitsgang z.b AD,LBH,Versatz usw..
        /// </summary>
        public BearbeitungInteractiveControlsType InterType { get; set; }
        /// <summary>
        /// Der Wert einer Bearbeitung .Integer
        /// </summary>
        public int Value { get; set; }
        /// <summary>
        /// Formel
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// überfertigungs typ
        /// </summary>
        public int LengthType { get; set; }
        /// <summary>
        /// Wert im falle von Überfertigung
        /// </summary>
        public float LengthValue { get; set; }
        /// <summary>
        /// Wenn dieser BoolWert mit true gesetzt wird , dann Bearbeitungen speichern in Active Section.
        /// <para> es gibt nämlich 3 Part Sete im Programm:</para>
        /// <para> Active,Default,UnDo part.</para>
        /// </summary>
        public bool IctSection { get; set; }

        #endregion
    }

}
