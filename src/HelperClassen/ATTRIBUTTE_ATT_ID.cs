namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Text ids of the labels of dimensioning attributes: LB_n is text n of the message file.
    /// </summary>
    public static class ATTRIBUTTE_ATT_ID
    {
        public const int LB_1956 = 1956;
        public const int LB_1957 = 1957;
    }
}
