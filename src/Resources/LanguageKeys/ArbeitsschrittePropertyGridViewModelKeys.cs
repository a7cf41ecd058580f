namespace ElementManagerControl.Resources.LanguageKeys
{
    /// <summary>
    /// Label ids of ArbeitsschrittePropertyGridViewModel, passed to Translate with the German default text.
    /// The ids of the host's message file are not known here; each label has its own id.
    /// </summary>
    public static class ArbeitsschrittePropertyGridViewModelKeys
    {
        public const int MAIN_GROUP_BASICSETTINGS = 1;
        public const int TYPE = 2;
        public const int COMMENT = 3;
        public const int SEQUENCE = 4;
        public const int COST_CENTER = 5;
        public const int CALC_FACTOR = 6;
        public const int CN_WORKING = 7;
        public const int DE_MIN = 8;
        public const int DE_MAX = 9;
        public const int AREA_MIN = 10;
        public const int AREA_MAX = 11;
        public const int DIAMETER_MIN = 12;
        public const int DIAMETER_MAX = 13;
        public const int CN_ORIENTIERUNG = 14;
        public const int TIMES = 15;
        public const int TIME_1 = 16;
        public const int TIME_2 = 17;
        public const int TIME_3 = 18;
        public const int TIME_4 = 19;
        public const int TIME_5 = 20;
        public const int TIME_6 = 21;
    }
}
