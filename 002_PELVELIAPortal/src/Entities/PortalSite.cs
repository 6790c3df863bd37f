using System;
using System.Collections.Generic;

namespace PELVELIA.Portal.Entities
{
    public class PortalSite : DescriptiveEntity
    {
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// The host name the site answers to.
        /// </summary>
        public string Url { get; set; }

        public string WebmasterMail { get; set; }

        public Template DefaultTemplate { get; set; }

        public string MetaKeywords { get; set; }

        public string MetaDescription { get; set; }

        public IList<SiteLicense> LicensedModules { get; set; } = new List<SiteLicense>();

        public IList<PortalPage> PortalPages { get; set; } = new List<PortalPage>();

        public PortalUser CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public PortalUser ModifiedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// Records who changed the site and when; the first call also records its creation.
        /// </summary>
        public void SetTrackedData(PortalUser user)
        {
            ModifiedBy = user;
            ModifiedOn = DateTime.Now;
            if (CreatedOn == null)
            {
                CreatedBy = user;
                CreatedOn = ModifiedOn;
            }
        }
    }
}
