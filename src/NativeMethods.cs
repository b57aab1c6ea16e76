namespace zennono
{
    internal static class NativeMethods
    {
        /// <summary>
        /// True for a UNC path such as \\server\share: two backslashes, then a server name.
        /// </summary>
        public static bool PathIsUNC(string path)
        {
            return path != null && path.Length > 2 && path.StartsWith(@"\\") && path[2] != '\\';
        }
    }
}
