namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// One right that a rights group can hold on a service: its bits and its description.
    /// </summary>
    public class ServiceAccessDetails
    {
        public ServiceAccessDetails()
        {
        }

        public ServiceAccessDetails(uint id, string description)
        {
            ID = id;
            Description = description;
        }

        public uint ID { get; set; }
        public string Description { get; set; }
    }
}
