namespace PrideLix.Utility
{
   /// <summary>
   /// General extension methods for common data types. 
   /// </summary>
   public static class General
   {
      /// <summary>
      /// Checks whether the current process is running in 64-bit mode.
      /// </summary>
      /// <returns>
      /// TRUE if 64 bits
      /// FALSE if 32 bits
      /// </returns>
      public static bool Is64BitMode()
      {
         // Marshal.SizeOf(IntPtr) is the native pointer size of this process: 8 under 64-bit, 4
         // under 32-bit, even on a 64-bit OS.
         return System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)) == 8 ? true : false;
      }



   } // end of static class General
} // End of namespace PrideLix.Utility
