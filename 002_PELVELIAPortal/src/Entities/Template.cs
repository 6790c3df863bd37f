namespace PELVELIA.Portal.Entities
{
    public class Template : DescriptiveEntity
    {
        /// <summary>
        /// Virtual folder of the template, ending with "/", e.g. ~/Templates/Default/.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The .ascx file in Path.
        /// </summary>
        public string ControlName { get; set; }

        /// <summary>
        /// The style sheet file in Path/CSS/.
        /// </summary>
        public string CSS { get; set; }
    }
}
