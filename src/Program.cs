using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace MELREREN
{
    class Program
    {
        static void Main(string[] args)
        {
            // Bật chế độ UTF-8 cho Console tiếng Việt
            Console.OutputEncoding = Encoding.UTF8;

            string launcherVersion = "MELREREN_1.0";
            string serverAddress = "127.0.0.1:7777";

            // 1. Lấy nickname từ máy (nếu có)
            string currentName = Registry.CurrentUser.OpenSubKey("Software\\SAMP")?.GetValue("PlayerName")?.ToString() ?? "Player";

            // 2. Tìm đường dẫn file GTA SAN gốc
            string sampFolderPath = "";
            try
            {
                sampFolderPath = Registry.CurrentUser.OpenSubKey("Software\\SAMP")?.GetValue("gta_sa_exe")?.ToString();
                // A stale registry path to a deleted file stops here instead of failing later in
                // Process.Start.
                if (string.IsNullOrEmpty(sampFolderPath) || !File.Exists(sampFolderPath))
                {
                    Console.WriteLine("Bạn hiện chưa tải và cài đặt GTA SAN, vui long cài đặt trước nhé !!!.");
                    Console.ReadLine();
                    return;
                }
                // Keeps only the folder plus a trailing backslash, so samp.exe is looked up beside
                // the registered game executable.
                sampFolderPath = Path.GetDirectoryName(sampFolderPath) + "\\";
            }
            catch
            {
                Console.WriteLine("Không tìm thấy đường dẫn đến SAMP.exe !!!");
                Console.ReadLine();
                return;
            }

            // 3. Giao diện nhập liệu
            Console.Write("==========================================\n");
            Console.Write("Xin chào người chơi (" + currentName + ") đã đến với máy chủ SA-RP.NET\n");
            Console.Write("Đây là phiên bản Launcher (PC) : " + launcherVersion + "\n");
            Console.Write("==========================================\n\n");
            Console.Write("Nhập tên nhân vật (" + currentName + "): ");

            string savedName = currentName;
            currentName = (Console.ReadLine() ?? "").Trim();
            // Strips all whitespace and double quotes, so the name stays one token inside the
            // unquoted "-n" argument; " Nguyen Van A " becomes "NguyenVanA".
            currentName = new string(Array.FindAll(currentName.ToCharArray(), ch => !char.IsWhiteSpace(ch) && ch != '"'));
            // A blank entry, or one made only of spaces and quotes, keeps the saved nickname shown
            // as the default ("Player" when there is none).
            if (string.IsNullOrEmpty(currentName)) currentName = savedName;

            // 4. Ghi đè Nickname vào Registry
            try
            {
                // Opened writable; if the key is absent, the null-conditional skips the write
                // without error.
                Registry.CurrentUser.OpenSubKey("Software\\SAMP", true)?.SetValue("PlayerName", currentName);
            }
            catch
            {
                Console.WriteLine("⚠ Error (1) : Bạn vui lòng liên hệ Admin để báo lỗi và được hỗ trợ !!! ");
            }

            // 5. Khởi động SAMP trực tiếp
            Console.WriteLine("🔹 Đang kết nối " + serverAddress + " với tên " + currentName + "...");
            // The launcher exits right after starting the client and does not wait for it.
            Process.Start(sampFolderPath + "samp.exe", "-n " + currentName + " -c -h " + serverAddress);

            // Đóng luôn trình nhập login
            Environment.Exit(0);
        }
    }
}
