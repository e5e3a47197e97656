namespace ralmeVio.Data.Entities
{
    /*
     * This particular class has no persistance capabilities and just acts as a helper class
     * for storing Person Emails in a serializable manner to be passed to calls
     */
    public class CustomPersonEmail 
    {
       
        /// <summary>
        /// Stored as given; nothing here validates, trims or lowercases the address.
        /// </summary>
        public string EmailAddress { get; set; }
        public string EmailType { get; set; }
        public bool ShowOnline { get; set; }
    }
}
