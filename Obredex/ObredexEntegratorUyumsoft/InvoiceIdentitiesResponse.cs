namespace ObredexEntegratorUyumsoft.SFaturaUyumsoft
{
    // The integrator's answer to a sent invoice: accepted or not, with its message (the assigned number or the reason).
    public class InvoiceIdentitiesResponse
    {
        public bool IsSucceded { get; set; }
        public string Message { get; set; } = "";
    }
}
