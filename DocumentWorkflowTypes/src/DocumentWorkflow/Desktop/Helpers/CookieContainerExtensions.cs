/*
 * Picks one cookie out of a CookieContainer by reading its private domain table through
 * reflection. It builds an http URI for each domain key and collects the cookies the container
 * returns for that URI; the first one collected is the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace DocumentWorkflow.Desktop.Helpers
{
    public static class CookieContainerExtensions
    {
        public static Cookie GetCookie(this CookieContainer cookieContainer)
        {
            var table =
                (Hashtable)
                cookieContainer.GetType().InvokeMember("m_domainTable",
                    BindingFlags.NonPublic | BindingFlags.GetField |
                    BindingFlags.Instance, null, cookieContainer, new object[] { });

            var cookies = new List<Cookie>();

            foreach (var key in table.Keys)
            {
                var domain = key as string;

                if (domain != null)
                {
                    if (domain.StartsWith("."))
                    {
                        domain = domain.Substring(1);
                    }

                    var address = string.Format("http://{0}/", domain);

                    Uri uri = null;
                    if (Uri.TryCreate(address, UriKind.RelativeOrAbsolute, out uri))
                    {
                        foreach (Cookie cookie in cookieContainer.GetCookies(uri))
                        {
                            cookies.Add(cookie);
                        }
                    }
                }

            }

            // If there are no domains, or none yields a valid URI or any cookie, the list stays
            // empty and null is returned.
            return cookies.FirstOrDefault();
        }
    }
}
