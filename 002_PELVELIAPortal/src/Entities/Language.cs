/*
 * A language the portal offers, keyed by culture name; GetLanguages loads every stored one through
 * a new CommonDao.
 */
using System.Collections.Generic;
using PELVELIA.Core.Data;

namespace PELVELIA.Portal.Entities
{
    public class Language
    {
        /// <summary>
        /// Culture name, e.g. en-US.
        /// </summary>
        public string Culture { get; set; }

        public string Description { get; set; }

        public static IList<Language> GetLanguages()
        {
            return new CommonDao<Language>().GetAll();
        }
    }
}
