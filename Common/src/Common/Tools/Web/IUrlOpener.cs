/*
 * Opens a given URL; UrlOpener does so through the shell.
 */
using System;

namespace Common.Tools.Web
{
    public interface IUrlOpener
    {
        void OpenUrl(Uri url);
    }
}
