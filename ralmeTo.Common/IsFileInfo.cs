/*
 * Case-insensitive whitelist checks on file names: one accepts three media or icon extensions, one
 * accepts image extensions, and one rejects two specific file names.
 */
using System;

namespace ralmeTo.Common
{
   public class IsFileInfo
    {
        /// <summary>
        /// 실행파일 확장자를 체크한다.
        /// </summary>
        /// <param name="ext">확장자</param>
        /// <returns>결과값</returns>
        public static bool FileExt( string ext)
        {
            /// 소문자로 변환후 확장자를 비교한다.

            bool bCheckResult = false;
            // The extension must include its leading dot: ".AVI" matches after lowercasing, while
            // "avi" does not. A null argument throws at ToLower.
            switch (ext.ToLower())
            {
                case ".avi":        /// 동영상 파일
                    bCheckResult = true;        /// 실행 파일
                    break;
                case ".wmv":
                    bCheckResult = true;        /// 실행 파일
                    break;
                case ".ico":        
                    bCheckResult = true;        /// 실행 파일
                    break;
            
                default:
                    bCheckResult = false;       /// 비실행 파일
                    break;
            }
            return bCheckResult;
        }

        /// <summary>
        /// 이미지 파일 확장자를 체크한다.
        /// </summary>
        /// <param name="ext">확장자</param>
        /// <returns>결과값</returns>
        public static bool FileViewExt(string ext)
        {
           
            bool bCheckResult = false;
            // Only .gif, .jpg and .jpeg return true; .png and every other image type return false.
            switch (ext.ToLower())
            {
                case ".gif":        
                    bCheckResult = true;        
                    break;
                case ".jpg":
                    bCheckResult = true;        
                    break;
                case ".jpeg":
                    bCheckResult = true;        
                    break;

                default:
                    bCheckResult = false;       
                    break;
            }
            return bCheckResult;
        }


        /// <summary>
        /// Returns false only for the two exact names below and true for everything else; the whole
        /// string is compared, so a value with a folder path in front returns true.
        /// </summary>
        public static bool FileFillter(string name)
        {
            bool bCheckResult = true;
            switch (name.ToLower())
            {
                case "vssver2.scc":
                    bCheckResult = false;
                    break;
                case "thumbs.db":
                    bCheckResult = false;
                    break;
            }
            return bCheckResult;
        }
    }
}
