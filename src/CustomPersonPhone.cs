namespace ralmeVio.Data.Entities
{
    /*
     * This particular class has no persistance capabilities and just acts as a helper class
     * for storing Person Phone Numbers in a serializable manner to be passed to calls
     */
    public class CustomPersonPhone 
    {
        public string PhoneNumber { get; set; }
        public string PhoneType { get; set; }
        /// <summary>
        /// Plain text only; nothing here validates or normalises the number format.
        /// </summary>
        public bool ShowOnline { get; set; }
    }
}
