/*
 * Stores and checks program registration data in a per-program subkey under HKLM SOFTWARE, reads
 * and writes fixed byte ranges on a USB key through funkcjeWspulne.TVK_TeleKey, and derives a
 * hardware id from WMI. ZapiszREG packs the user fields into a fixed-width byte record, plus an
 * uppercased hash of a tagged text form of the same fields. OdczytajREG unpacks that record,
 * recomputes the hash and deletes the subkey through WyczyscRejestr when the hash or the stored
 * program id disagree. The USB routines share one address map: serial number at 0–31, AK at 32–63,
 * name at 64–113, pesel at 114–119 and extended data at 120–251. SprawdzCzyZarejestrowany ties
 * these together: it picks the hardware id source, regenerates the AK and matches the program
 * bits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Management; //potrzebne do odczytu numeru procesora// dopisano do projektu
using System.Runtime.InteropServices;
using reg_wspulne;
using System.Security.Principal;

namespace reg
{
    /// <summary>
    /// Klasa funkcji związanych z obsługą rejestracji programu oraz dostępem do rejestru czy do klucza USB.
    /// </summary>
    static class funkcjeReg
    {

        /// <summary>
        /// Builds a hardware id from four WMI queries in a fixed order: processor ProcessorId, BIOS
        /// BiosCharacteristics, BIOS SerialNumber and the computer system product UUID. It then
        /// hashes the concatenation with funkcjeWspulne.KodujMD5. Any exception, including one from
        /// a null property Value, ends collection, and the parts gathered so far are still hashed;
        /// a failure in the first query hashes an empty string. Changing the order or the
        /// formatting of any part changes the HID that SprawdzCzyZarejestrowany passes to
        /// funkcjeWspulne.GenerujAK.
        /// </summary>
        public static string DajHIDCPU2()
        {
            // Parts are kept in collection order; several processors or BIOS entries each add
            // their own part.
            List<string> Wyniki = new List<string>();
            //-- funkcja odczytu numeru fizycznego procesora
            //-- użycie biblioteki : System.Management
            try
            {
                ManagementClass mc1 = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc1.GetInstances();
                foreach (ManagementObject mo in moc)//Get all ProcessorID
                {
                    foreach (PropertyData pp in mo.Properties)
                    {
                        if (pp.Name == "ProcessorId")
                        {
                            Wyniki.Add(pp.Value.ToString());
                        }
                    }
                }

                mc1 = new ManagementClass("Win32_BIOS");
                moc = mc1.GetInstances();
                foreach (ManagementObject mo in moc)//Get BIOS.BiosCharacteristics
                {
                    foreach (PropertyData pp in mo.Properties)
                    {
                        if (pp.Name == "BiosCharacteristics")
                        {
                            // BiosCharacteristics is kept only when WMI returns it as ushort[];
                            // any other shape contributes nothing.
                            if (pp.Value is ushort[])
                            {
                                ushort[] ids = (ushort[])pp.Value;
                                // Each value is prefixed with a space, so [4, 7] becomes " 4 7".
                                string cccc = "";
                                for (int i = 0; i < ids.Length; i++)
                                {
                                    cccc += " " + ids[i].ToString();
                                }
                                Wyniki.Add(cccc);
                            }
                        }
                    }
                }

                // A second Win32_BIOS query is made; its SerialNumber follows the characteristics
                // string in the result.
                mc1 = new ManagementClass("Win32_BIOS");
                moc = mc1.GetInstances();
                foreach (ManagementObject mo in moc)//Get BIOS.SerialNumber
                {
                    foreach (PropertyData pp in mo.Properties)
                    {
                        if (pp.Name == "SerialNumber")
                        {
                            Wyniki.Add(pp.Value.ToString());
                        }
                    }
                }

                mc1 = new ManagementClass("Win32_ComputerSystemProduct");
                moc = mc1.GetInstances();
                foreach (ManagementObject mo in moc)//Get System.UUID
                {
                    foreach (PropertyData pp in mo.Properties)
                    {
                        if (pp.Name == "UUID")
                        {
                            Wyniki.Add(pp.Value.ToString());
                        }
                    }
                }
            }
            catch
            { }

            {
                // Parts are joined with no separator before hashing, so the boundaries between
                // them are not recoverable from the hashed string.
                string Ret = "";
                for (int i = 0; i < Wyniki.Count; i++)
                {
                    Ret += Wyniki[i];
                }
                return funkcjeWspulne.KodujMD5(Ret);
            }
        }

        /// <summary>
        /// fukcja pobiera informacje o procesorze
        /// </summary>
        /// <param name="typ">typ pozyskiwania informacji</param>
        /// <returns></returns>
        public static string DajHIDCPU(int typ)
        {
            // typ 1, 2 or 3 selects the processor-id-only variant; every other value, including 0,
            // uses the combined WMI hash. SprawdzCzyZarejestrowany passes the number parsed from
            // the first two AK characters, so the AK itself selects the id source.
            if (typ == 1 ||
                typ == 2 ||
                typ == 3
               )
            {
                return DajHIDCPU1();
            }
            else
            {
                return DajHIDCPU2();
            }
        }

        //-- funkcja odczytu numeru fizycznego procesora
        //-- użycie biblioteki : System.Management
        public static string DajHIDCPU1()
        {
            // Returns the ProcessorId of the first Win32_Processor instance only, since the loop
            // body returns on its first pass. With no instances, or when the query or the property
            // read throws, the result is "-unknown-".
            try
            {
                ManagementClass mc =
                   new ManagementClass("Win32_Processor");

                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Refreshes the instance from WMI before its property is indexed.
                    mo.Get();
                    return (mo["ProcessorId"].ToString());
                }
            }
            catch
            { }

            return ("-unknown-");
        }

        /// <summary>
        /// Funkcja zapisuje dane do rejestru
        /// </summary>
        /// <param name="nazwa">nazwa</param>
        /// <param name="ulica">ulica</param>
        /// <param name="kodPocztowy">kodPocztowy</param>
        /// <param name="miasto">miasto</param>
        /// <param name="panstwo">panstwo</param>
        /// <param name="telefon">telefon</param>
        /// <param name="fax">fax</param>
        /// <param name="email">email</param>
        /// <param name="aktualizacje">aktualizacje</param>
        /// <param name="reklamy">reklamy</param>
        /// <param name="IDProgramu">IDProgramu</param>
        /// <param name="SN">SN</param>
        /// <param name="SNupdate">SNupdate</param>
        /// <param name="wyslano">wyslano</param>
        public static void ZapiszREG(string nazwa,
                                     string ulica,
                                     string kodPocztowy,
                                     string miasto,
                                     string panstwo,
                                     string telefon,
                                     string fax,
                                     string email,
                                     bool aktualizacje,
                                     bool reklamy,
                                     Programy.ListaProgramow IDProgramu,
                                     string SN,
                                     string SNupdate,
                                     bool wyslano,
                                     string AK,
                                     string hid)
        {
            // Writes one registry record per Programy.ListaProgramow member that shares at least
            // one bit with IDProgramu; with members 0x01 and 0x04 and IDProgramu 0x05, two subkeys
            // are written. Each record stores RegisterFor (the fixed-width binary layout),
            // RegisterForCRC (the uppercased hash of a tagged text form) and IDBit = 64, which
            // OdczytajREG reads to size the id field. A failure for one member is shown in a
            // message box, and the loop goes on to the next.
            int licznikPorzadkowy = 0;
            string path = "";
            RegistryKey hklm = null;
            // The cast to int[] requires the enum's underlying type to be int.
            int[] values = (int[])Enum.GetValues(typeof(Programy.ListaProgramow));
            foreach (int val in values)
            {
                uint wartoscFlagi = (uint)val;
                if (((uint)IDProgramu & wartoscFlagi) > 0 &&           //suma kontrolna dla wszystkiego albo dla wybranej flagi
                    ((wartoscFlagi & 0x01) > 0 || licznikPorzadkowy == 0))
                {
                    StringBuilder ciag = new StringBuilder();
                    // Field widths must match the offsets OdczytajREG reads:
                    // 50+50+6+20+20+20+20+50 = 236 characters, then two flag bytes at 236 and 237.
                    // Each value must fit its width, because PadRight never shortens and a longer
                    // value would shift every later offset.
                    ciag.Append(nazwa.PadRight(50, '\0'));
                    ciag.Append(ulica.PadRight(50, '\0'));
                    ciag.Append(kodPocztowy.PadRight(6, '\0'));
                    ciag.Append(miasto.PadRight(20, '\0'));
                    ciag.Append(panstwo.PadRight(20, '\0'));
                    ciag.Append(telefon.PadRight(20, '\0'));
                    ciag.Append(fax.PadRight(20, '\0'));
                    ciag.Append(email.PadRight(50, '\0'));
                    if (aktualizacje == true)
                        ciag.Append('\x01');
                    else
                        ciag.Append('\0');
                    if (reklamy == true)
                        ciag.Append('\x01');
                    else
                        ciag.Append('\0');

                    // Eight bytes of the member value as ulong; the placeholder below reserves
                    // offsets 238 to 245 for them, matching the 64-bit id OdczytajREG reads when
                    // IDBit is 64.
                    byte[] b = BitConverter.GetBytes((ulong)wartoscFlagi);

                    ciag.Append("".PadRight(b.Length, '\0'));//miejsce pod szyfr

                    // After the id come SN at 246, SNupdate at 501, the wyslano byte at 756 and AK
                    // at 757, giving a 1012-byte record.
                    ciag.Append(SN.PadRight(255, '\0'));
                    ciag.Append(SNupdate.PadRight(255, '\0'));
                    if (wyslano == true)
                        ciag.Append('\x01');
                    else
                        ciag.Append('\0');

                    ciag.Append(AK.PadRight(255, '\0'));

                    //jak nie takie flagi to dopisuj na komócze id
                    if ((wartoscFlagi & 0b0010) > 0)//jeżeli w masce jest zaznaczona polatawka niezalezności na hid
                    {
                        // Bit 0x02 in the member appends "_" plus hid to the subkey name, so each
                        // hid gets its own record; OdczytajREG must build the same path to find
                        // it.
                        path = "SOFTWARE\\JALVORIO\\" + Enum.GetName(typeof(Programy.ListaProgramow), wartoscFlagi).Replace(",", "_") + "_" + hid;
                    }
                    else
                    {
                        path = "SOFTWARE\\JALVORIO\\" +
                                                          Enum.GetName(typeof(Programy.ListaProgramow), wartoscFlagi).Replace(",", "_");
                    }

                    // Encoded with the system default ANSI code page; the fixed offsets hold only
                    // while every character maps to a single byte in it.
                    byte[] ciag_B = Encoding.GetEncoding(0).GetBytes(ciag.ToString());

                    for (int i = 0; i < b.Length; i++)
                    {
                        // The id bytes are copied over the placeholder after encoding, because
                        // arbitrary byte values would not survive the string-to-code-page step.
                        ciag_B[238 + i] = b[i];//miejsce pod zakodowane flagi programu
                    }

                    // Tagged text form of the fields; the tags and order must match OdczytajREG
                    // exactly, since the two hashes are compared as strings. Booleans go in as
                    // "True" or "False".
                    StringBuilder strzeszenie = new StringBuilder();
                    strzeszenie.Append("N" + nazwa);
                    strzeszenie.Append("u" + ulica);
                    strzeszenie.Append("K" + kodPocztowy);
                    strzeszenie.Append("M" + miasto);
                    strzeszenie.Append("P" + panstwo);
                    strzeszenie.Append("T" + telefon);
                    strzeszenie.Append("f" + fax);
                    strzeszenie.Append("E" + email);
                    strzeszenie.Append("R" + reklamy.ToString());
                    strzeszenie.Append("iF" + aktualizacje.ToString());
                    strzeszenie.Append("SN" + SN);
                    strzeszenie.Append("SNu" + SNupdate);
                    strzeszenie.Append("wy" + wyslano.ToString());
                    strzeszenie.Append("AK" + AK);



                    // Uppercased so it compares equal to the value OdczytajREG computes the same
                    // way.
                    StringBuilder strzeszenieszyfr = new StringBuilder(funkcjeWspulne.KodujMD5(strzeszenie.ToString()).ToUpper());
                    try
                    {
                        hklm = Registry.LocalMachine;
                        // Opened writable first; the key is created only when it does not exist,
                        // and values in an existing key are overwritten.
                        hklm = hklm.OpenSubKey(path, true);
                        if (hklm == null)
                        {
                            hklm = Registry.LocalMachine;
                            hklm = hklm.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                        }

                        // Stored as REG_BINARY so the id bytes and the NUL padding are kept as
                        // they are.
                        hklm.SetValue("RegisterFor", ciag_B, RegistryValueKind.Binary);
                        hklm.SetValue("RegisterForCRC", strzeszenieszyfr.ToString(), RegistryValueKind.String);
                        // Stored as a DWORD 64 so OdczytajREG reads the id field as 8 bytes.
                        hklm.SetValue("IDBit", 64);

                        hklm.Flush();
                        Registry.LocalMachine.Flush();
                        hklm.Close();
                        Registry.LocalMachine.Close();
                    }
                    catch (Exception ex)
                    {
                        // hklm can still be the HKLM root when opening or creating threw, so the
                        // shown name is then that root followed by the path.
                        string msg = ex.Message;
                        if (hklm != null)
                            msg += "\n" + hklm.Name + @"\" + path;

                        System.Windows.Forms.MessageBox.Show(msg);
                    }
                }
            }
        }

        /// <summary>
        /// funkcja czyscząca dany fragment rejestru
        /// </summary>
        /// <param name="IDProgramu">ID programu</param>
        public static void WyczyscRejestr(Programy.ListaProgramow IDProgramu)
        {
            // Deletes the subkey named from IDProgramu.ToString(), with commas replaced by
            // underscores and no hid suffix. A missing subkey is not an error, because
            // throwOnMissingSubKey is false; a subkey that has child keys makes DeleteSubKey
            // throw, and the message box reports it.
            string path = "";
            RegistryKey hklm = null;
            try
            {
                hklm = Registry.LocalMachine;
                path = "SOFTWARE\\JALVORIO\\" + IDProgramu.ToString().Replace(",", "_");
                hklm.DeleteSubKey(path, false);
                hklm.Flush();
                Registry.LocalMachine.Flush();
                hklm.Close();
                Registry.LocalMachine.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (hklm != null)
                    msg += "\n" + hklm.Name + @"\" + path;

                System.Windows.Forms.MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Sprawdza czy aplikacja uruchomiona jest jako administrator 
        /// </summary>
        /// <returns>Admin status</returns>
        internal static bool IsAdmin()
        {
            // True when the current Windows identity is in the built-in Administrators role, which
            // writes under HKLM in ZapiszREG and WyczyscRejestr normally require. Any exception is
            // logged and reported as false.
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Admin detect error");
            }
            return false;
        }

        /// <summary>
        /// Funkcja wczytuje dane z rejestru
        /// </summary>
        /// <param name="nazwa">nazwa</param>
        /// <param name="ulica">ulica</param>
        /// <param name="kodPocztowy">kodPocztowy</param>
        /// <param name="miasto">miasto</param>
        /// <param name="panstwo">panstwo</param>
        /// <param name="telefon">telefon</param>
        /// <param name="fax">fax</param>
        /// <param name="email">email</param>
        /// <param name="aktualizacje">aktualizacje</param>
        /// <param name="reklamy">reklamy</param>
        /// <param name="IDProgramu">IDProgramu</param>
        /// <param name="SN">SN</param>
        /// <param name="SNupdate">SNupdate</param>
        /// <param name="wyslano">wyslano</param>
        /// <returns>true - wszystko ok</returns>
        public static bool OdczytajREG(Programy.ListaProgramow IDProgramu,
                                       out string nazwa,
                                       out string ulica,
                                       out string kodPocztowy,
                                       out string miasto,
                                       out string panstwo,
                                       out string telefon,
                                       out string fax,
                                       out string email,
                                       out bool aktualizacje,
                                       out bool reklamy,
                                       out string SN,
                                       out string SNupdate,
                                       out bool wyslano,
                                       out string AK,
                                       string hid)
        {
            // Reads the record ZapiszREG wrote for IDProgramu and fills the out values. It returns
            // true only when the recomputed hash matches RegisterForCRC and the id stored in the
            // record equals IDProgramu. A missing subkey or an empty RegisterFor returns false
            // with the outs cleared; a mismatch also deletes the key through WyczyscRejestr. Any
            // exception clears the outs, logs, shows a message box and returns false.
            RegistryKey hklm = null;
            string path = "";
            try
            {
                // Outs are cleared first so every early return leaves them defined.
                nazwa = "";
                ulica = "";
                kodPocztowy = "";
                miasto = "";
                panstwo = "";
                telefon = "";
                fax = "";
                email = "";
                aktualizacje = false;
                reklamy = false;
                SN = "";
                SNupdate = "";
                wyslano = false;
                AK = "";
                hklm = Registry.LocalMachine;
                // The hid suffix rule here must produce the same path ZapiszREG used, or the
                // record is not found and false is returned.
                if ((((uint)IDProgramu) & 0x0002) > 0) //jezeli ilosć HD niewazna to nie dolączaj do pod komórkę ID komórki tylko do nazwy aby od razu rejestrować każdą komórkę
                {
                    path = "SOFTWARE\\JALVORIO\\" +
                                                  Enum.GetName(typeof(Programy.ListaProgramow), IDProgramu).Replace(",", "_") + "_" + hid;
                }
                else
                {
                    path = "SOFTWARE\\JALVORIO\\" + Enum.GetName(typeof(Programy.ListaProgramow), IDProgramu).Replace(",", "_");
                }
                hklm = hklm.OpenSubKey(path, false);
                if (hklm == null)
                {
                    return false;
                }
                List<string> values = new List<string>(hklm.GetValueNames());
                byte[] data = null;
                string crcdate = null;
                // Defaults to 16 when the IDBit value is absent; the id field is then read as 2
                // bytes instead of 8, so SN starts at 240 rather than 246.
                int IDBit = 16;
                if (values.Contains("RegisterFor"))
                {
                    data = (byte[])hklm.GetValue("RegisterFor");
                }
                if (values.Contains("RegisterForCRC"))
                {
                    crcdate = (string)hklm.GetValue("RegisterForCRC");
                }
                if (values.Contains("IDBit"))
                {
                    // The cast to int matches the DWORD that ZapiszREG writes.
                    IDBit = (int)hklm.GetValue("IDBit", 64);
                }
                hklm.Close();
                Registry.LocalMachine.Close();
                int i = 0;
                // An empty record returns false without deleting the key, unlike a hash or id
                // mismatch.
                if (data == null || data.Length == 0)
                {
                    return false;
                }

                // Each field is a fixed slice decoded with the default code page and stripped of
                // every NUL, so padding and any embedded NULs vanish. Offsets advance 50, 50, 6,
                // 20, 20, 20, 20, 50 to reach 236.
                nazwa = Encoding.GetEncoding(0).GetString(data, i, 50).Replace('\0'.ToString(), ""); i += 50;
                ulica = Encoding.GetEncoding(0).GetString(data, i, 50).Replace('\0'.ToString(), ""); i += 50;
                kodPocztowy = Encoding.GetEncoding(0).GetString(data, i, 6).Replace('\0'.ToString(), ""); i += 6;
                miasto = Encoding.GetEncoding(0).GetString(data, i, 20).Replace('\0'.ToString(), ""); i += 20;
                panstwo = Encoding.GetEncoding(0).GetString(data, i, 20).Replace('\0'.ToString(), ""); i += 20;
                telefon = Encoding.GetEncoding(0).GetString(data, i, 20).Replace('\0'.ToString(), ""); i += 20;
                fax = Encoding.GetEncoding(0).GetString(data, i, 20).Replace('\0'.ToString(), ""); i += 20;
                email = Encoding.GetEncoding(0).GetString(data, i, 50).Replace('\0'.ToString(), ""); i += 50;
                // Only exactly 0x01 counts as true.
                aktualizacje = data[i] == 0x01; i++;
                reklamy = data[i] == 0x01; i++;

                Programy.ListaProgramow id = 0;
                if (IDBit == 16)
                {
                    id = (Programy.ListaProgramow)BitConverter.ToInt16(data, i);
                    i += 2;
                }
                else
                {
                    id = (Programy.ListaProgramow)BitConverter.ToUInt64(data, i);
                    i += 8;
                }

                // The remaining slices need 255+255+1+255 bytes past the id, so a shorter record
                // throws here and goes to the catch block.
                SN = Encoding.GetEncoding(0).GetString(data, i, 255).Replace('\0'.ToString(), ""); i += 255;
                SNupdate = Encoding.GetEncoding(0).GetString(data, i, 255).Replace('\0'.ToString(), ""); i += 255;
                wyslano = data[i] == 0x01; i++;
                AK = Encoding.GetEncoding(0).GetString(data, i, 255).Replace('\0'.ToString(), "");
                // Must match the tags and order used in ZapiszREG character for character, because
                // the comparison is plain string equality.
                StringBuilder strzeszenie = new StringBuilder();
                strzeszenie.Append("N" + nazwa);
                strzeszenie.Append("u" + ulica);
                strzeszenie.Append("K" + kodPocztowy);
                strzeszenie.Append("M" + miasto);
                strzeszenie.Append("P" + panstwo);
                strzeszenie.Append("T" + telefon);
                strzeszenie.Append("f" + fax);
                strzeszenie.Append("E" + email);
                strzeszenie.Append("R" + reklamy.ToString());
                strzeszenie.Append("iF" + aktualizacje.ToString());
                strzeszenie.Append("SN" + SN);
                strzeszenie.Append("SNu" + SNupdate);
                strzeszenie.Append("wy" + wyslano.ToString());
                strzeszenie.Append("AK" + AK);

                StringBuilder strzeszenieszyfr = new StringBuilder(funkcjeWspulne.KodujMD5(strzeszenie.ToString()).ToUpper());
                // Either a changed field or a record stored under another program's subkey fails
                // this check and removes the key.
                if (strzeszenieszyfr.ToString() != crcdate ||
                    IDProgramu != id)
                {
                    WyczyscRejestr(IDProgramu);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                nazwa = "";
                ulica = "";
                kodPocztowy = "";
                miasto = "";
                panstwo = "";
                telefon = "";
                fax = "";
                email = "";
                aktualizacje = false;
                reklamy = false;
                IDProgramu = 0;
                SN = "";
                SNupdate = "";
                wyslano = false;
                AK = "";

                Logger.WriteError("Odczyt z rejestru danych użytkownika:\n" + ex.Message + "\n" + ex.Source);
                string msg = ex.Message;
                if (hklm != null)
                    msg += "\n" + hklm.Name + "\n" + path;

                System.Windows.Forms.MessageBox.Show(msg);

                return false;
            }
        }

        /// <summary>
        /// Odczyt z klucza USB nr seryjnego
        /// </summary>
        /// <returns>NrSeryjny</returns>
        public static string OdczytajSNZKluczaUSB()
        {
            // Reads USB key addresses 0 to 31 one byte at a time through
            // funkcjeWspulne.TVK_TeleKey with first argument 2; the address is passed by reference
            // and the byte comes back in byte1. A 1 in byte2 at any address abandons the read and
            // returns an empty string. Zero bytes are skipped rather than ending the string, so
            // the padding written by ZapiszSNDoKluczaUSB drops out.
            int byte1 = -1;
            int byte2 = -1;
            string sn = "";
            for (int i = 0; i < 32; i++)
            {
                funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref i, ref byte1);

                if (byte2 == 1) return "";

                if (byte1 != 0)
                    sn += Encoding.GetEncoding(0).GetString(new byte[] { (byte)byte1 });
            }
            return sn;
        }

        /// <summary>
        /// Odczyt z klucza USB authorization key
        /// </summary>
        /// <returns></returns>
        public static string OdczytajAKzKluczaUSB()
        {
            // Same read loop over addresses 32 to 63, the range ZapiszAKDoKluczaUSB fills.
            int byte1 = -1;
            int byte2 = -1;
            string sn = "";
            for (int i = 32; i < 64; i++)
            {
                funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref i, ref byte1);

                if (byte2 == 1) return "";

                if (byte1 != 0)
                    sn += Encoding.GetEncoding(0).GetString(new byte[] { (byte)byte1 });
            }
            return sn;
        }

        /// <summary>
        /// Odczyt nazwy z klucza USB
        /// </summary>
        /// <returns>Nazwa</returns>
        public static string OdczytajNazweZKluczaUSB()
        {
            // Same loop over the 50 addresses 64 to 113, the range ZapiszNazweDoKluczaUSB fills;
            // the pesel field starts right after, at 114.
            int byte1 = -1;
            int byte2 = -1;
            string nazwa = "";
            for (int i = 64; i < 64 + 50; i++)
            {
                funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref i, ref byte1);

                if (byte2 == 1) return "";

                if (byte1 != 0)
                    nazwa += Encoding.GetEncoding(0).GetString(new byte[] { (byte)byte1 });
            }
            return nazwa;
        }

        /// <summary>
        /// Probes the single address 120, the first byte of the extended data area. A 1 in byte2
        /// yields "128" and anything else yields "256"; the byte itself is not examined.
        /// </summary>
        public static string OdczytajWersjeKluczaUSB()
        {
            int byte1 = -1;
            int byte2 = -1;
            int index = 120;
            string wersja = "???"; ;
            funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref index, ref byte1);
            if (byte2 == 1)
            {
                //klucz starego typu
                return "128";

            }
            else
            {
                wersja = "256";

            }
            return wersja;
        }

        /// <summary>
        /// odczyt z klucza rozszezonych danych
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> OdczytajRozszezoneDaneZkluczaUSB()
        {
            // Reads the 132 addresses 120 to 251 and returns null, not an empty dictionary, when
            // any read fails.
            int byte1 = -1;
            int byte2 = -1;
            string sn = "";
            for (int i = 120; i < (120 + 132); i++)
            {
                funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref i, ref byte1);

                if (byte2 == 1) return null;

                if (byte1 != 0)
                    sn += Encoding.GetEncoding(0).GetString(new byte[] { (byte)byte1 });
            }

            var ret = new Dictionary<string, string>();
            var dane = new List<string>();
            // Fields are separated by 0x01 characters in the order ZapiszRozszezoneDaneDoKluczaUSB
            // appends them. Missing trailing fields are padded with empty strings so all seven
            // keys exist; for example, "A" 0x01 "B" fills Miasto and KodPocztowy and leaves the
            // other five empty.
            dane.AddRange(sn.Split((char)0x01));
            while (dane.Count < 7) dane.Add("");
            ret.Add("Miasto", dane[0]);
            ret.Add("KodPocztowy", dane[1]);
            ret.Add("Ulica", dane[2]);
            ret.Add("Telefon", dane[3]);
            ret.Add("Fax", dane[4]);
            ret.Add("Email", dane[5]);
            ret.Add("Panstwo", dane[6]);

            return ret;
        }

        /// <summary>
        /// Odczyt z klucza Pesel
        /// </summary>
        /// <returns>pesel</returns>
        public static string OdczytajPeselKluczaUSB()
        {
            // Reads the six addresses 114 to 119 and keeps only letter or digit characters, so
            // zero padding and separators drop out; a failed read returns an empty string.
            int byte1 = -1;
            int byte2 = -1;
            string pesel = "";
            for (int i = 114; i < 114 + 6; i++)
            {
                funkcjeWspulne.TVK_TeleKey(2, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref byte2, ref i, ref byte1);

                if (byte2 == 1) return "";

                // byte1 is decoded even when it is zero; a NUL is not a letter or digit, so the
                // test below discards it.
                char c = Encoding.GetEncoding(0).GetString(new byte[] { (byte)byte1 })[0];

                if (Char.IsLetterOrDigit(c))
                {
                    pesel += c;
                }
            }
            return pesel;
        }

        /// <summary>
        /// Zapis do klucza rozszezonyczh danych
        /// </summary>
        /// <param name="daneSparsowane"></param>
        /// <returns></returns>
        public static bool ZapiszRozszezoneDaneDoKluczaUSB(Dictionary<string, string> daneSparsowane)
        {
            // Writes Miasto, KodPocztowy, Ulica, Telefon, Fax, EMail and Panstwo from the
            // dictionary, joined by 0x01, into the 132 addresses 120 to 251. All seven keys must
            // be present, or the lookup throws KeyNotFoundException. Returns false as soon as a
            // write call reports 1 in data2.
            int index;
            int data1 = -1, data2 = -1, data3 = -1;
            string nazwa = "";

            // The call with 5 comes before the per-byte calls with 3, and the call with 4 after
            // them; every writer in this class uses the same bracket.
            funkcjeWspulne.TVK_TeleKey(5, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);

            int max_length = 132;
            nazwa = daneSparsowane["Miasto"];
            // Each field and its separator are appended only while the total stays under 132
            // characters. With a 120-character Miasto and a 15-character KodPocztowy, the code is
            // left out because 120+1+15 = 136.
            if ((nazwa + (char)0x01 + daneSparsowane["KodPocztowy"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["KodPocztowy"];
            if ((nazwa + (char)0x01 + daneSparsowane["Ulica"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["Ulica"];
            if ((nazwa + (char)0x01 + daneSparsowane["Telefon"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["Telefon"];
            if ((nazwa + (char)0x01 + daneSparsowane["Fax"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["Fax"];
            if ((nazwa + (char)0x01 + daneSparsowane["EMail"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["EMail"];
            if ((nazwa + (char)0x01 + daneSparsowane["Panstwo"]).Length < max_length)
                nazwa = nazwa + (char)0x01 + daneSparsowane["Panstwo"];

            if (nazwa.Length > max_length)
            {
                nazwa = nazwa.Substring(1, max_length);
            }
            index = 120;
            // All 132 addresses are written, with zeros past the end of the text, so older data in
            // the area is overwritten. Only the first code-page byte of each character is stored.
            for (int i = 0; i < max_length; i++)
            {
                if (i >= nazwa.Length)
                    data1 = (int)0;
                else
                    data1 = (int)Encoding.GetEncoding(0).GetBytes(nazwa[i].ToString())[0];
                funkcjeWspulne.TVK_TeleKey(3, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref index, ref data1);
                if (data2 == 1) return false;
                index++;
            }

            // Sent once after the loop, with index already at 252.
            funkcjeWspulne.TVK_TeleKey(4, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref index, ref data1);
            if (data2 == 1) return false;

            return true;
        }

        /// <summary>
        /// Zapis klucza USB Nazwa
        /// </summary>
        /// <param name="nazwa">Nazwa</param>
        /// <returns>Sukces</returns>
        public static bool ZapiszNazweDoKluczaUSB(string nazwa)
        {
            // Writes the name into addresses 64 to 113, which OdczytajNazweZKluczaUSB reads, and
            // pads the rest of the 50 bytes with zeros; returns false on the first reported
            // failure.
            int max_length = 50;

            if (nazwa.Length > max_length)
            {
                nazwa = nazwa.Substring(1, max_length);
            }
            int data1 = -1, data2 = -1, data3 = -1;
            funkcjeWspulne.TVK_TeleKey(5, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            // data3 carries the address; it is set after the opening call because that call also
            // takes it by reference.
            data3 = 64;
            for (int i = 0; i < max_length; i++)
            {
                if (i >= nazwa.Length)
                    data1 = (int)0;
                else
                    data1 = (int)Encoding.GetEncoding(0).GetBytes(nazwa[i].ToString())[0];
                funkcjeWspulne.TVK_TeleKey(3, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
                if (data2 == 1) return false;
                data3++;
            }

            funkcjeWspulne.TVK_TeleKey(4, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            if (data2 == 1) return false;

            return true;
        }

        /// <summary>
        /// Zapis do klącza USB nr seryjnego
        /// </summary>
        /// <param name="SN">Nr seryjny</param>
        /// <returns></returns>
        public static bool ZapiszSNDoKluczaUSB(string SN)
        {
            // Writes 32 bytes at addresses 0 to 31, the range OdczytajSNZKluczaUSB reads; shorter
            // values are zero-padded.
            int max_length = 32;

            if (SN.Length > max_length)
            {
                SN = SN.Substring(1, 32);
            }
            int data1 = -1, data2 = -1, data3 = -1;
            funkcjeWspulne.TVK_TeleKey(5, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            data3 = 0;
            for (int i = 0; i < max_length; i++)
            {
                if (i >= SN.Length)
                    data1 = (int)0;
                else
                    data1 = (int)Encoding.GetEncoding(0).GetBytes(SN[i].ToString())[0];
                funkcjeWspulne.TVK_TeleKey(3, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
                if (data2 == 1) return false;
                data3++;
            }

            funkcjeWspulne.TVK_TeleKey(4, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            if (data2 == 1) return false;


            return true;
        }

        /// <summary>
        /// Zapis do klącza USB Autorization Key
        /// </summary>
        /// <param name="AK">AK</param>
        /// <returns></returns>
        public static bool ZapiszAKDoKluczaUSB(string AK)
        {
            // Writes 32 bytes at addresses 32 to 63 for OdczytajAKzKluczaUSB, zero-padded like the
            // serial number.
            int max_length = 32;

            if (AK.Length > max_length)
            {
                AK = AK.Substring(1, 32);
            }
            int data1 = -1, data2 = -1, data3 = -1;
            funkcjeWspulne.TVK_TeleKey(5, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            data3 = 32;
            for (int i = 0; i < max_length; i++)
            {
                if (i >= AK.Length)
                    data1 = (int)0;
                else
                    data1 = (int)Encoding.GetEncoding(0).GetBytes(AK[i].ToString())[0];
                funkcjeWspulne.TVK_TeleKey(3, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
                if (data2 == 1) return false;
                data3++;
            }

            funkcjeWspulne.TVK_TeleKey(4, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            if (data2 == 1) return false;


            return true;
        }


        /// <summary>
        /// Sprawdza czy zarejestrowany
        /// </summary>
        /// <param name="RejestracjaProgramu">Informacje o rejestracji</param>
        /// <returns>Rejestracja OK</returns>
        public static bool SprawdzCzyZarejestrowany(ref FunkcjeWewnetrzne.KlasaRejestracjeProgramu RejestracjaProgramu)
        {
            // Registration holds when funkcjeWspulne.GenerujAK, given the type, user name,
            // hardware id and serial number, reproduces the stored AK, and the serial's program
            // bits overlap IDProgramu. The type is the number in the first two AK characters, or 0
            // when they do not parse, and it also picks the id source in DajHIDCPU. An AK starting
            // "02" gives typ 2 and the processor-id-only HID; "xy" gives 0 and the combined WMI
            // hash.
            int typ = 0;
            if (RejestracjaProgramu.AK != null && RejestracjaProgramu.AK.Length > 0)
                int.TryParse(RejestracjaProgramu.AK.Substring(0, 2), out typ);
            // NrPublic is decremented and NrWywolania incremented on every call regardless of the
            // result; NrWywolania is incremented again when the AK matches.
            RejestracjaProgramu.DaneUrzytkownika.NrPublic--;

            string nazwa = RejestracjaProgramu.DaneUrzytkownika.Nazwa;
            string HID = "";
            // With TeleKeyEnable, the pesel read from the USB key replaces the hardware id, so the
            // AK is checked against the key rather than this machine.
            if (RejestracjaProgramu.TeleKeyEnable == true)
            {//pobierz pesel z klucza
                HID = funkcjeReg.OdczytajPeselKluczaUSB();
            }
            else
            {//pobierz hid
                HID = funkcjeReg.DajHIDCPU(typ);
            }

            RejestracjaProgramu.SN.NrWywolania++;
            string SN = RejestracjaProgramu.SN.SN;
            if (funkcjeWspulne.GenerujAK(typ, nazwa, HID, SN) == RejestracjaProgramu.AK)
            {
                RejestracjaProgramu.SN.NrWywolania++;
                // Any shared bit is enough; with SN.Programy 0x06 and IDProgramu 0x04 the check
                // passes.
                if (((uint)RejestracjaProgramu.SN.Programy & (uint)RejestracjaProgramu.IDProgramu) > 0) //jezeli x bit zaznaczny w programie 2^x
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zapis pesel do klucza USB
        /// </summary>
        /// <param name="pesel">pesel numer</param>
        /// <param name="clerKey">czy czyścić zawartość</param>
        /// <returns>status</returns>
        public static bool ZapiszPesel(string pesel, bool clerKey)
        {
            // With clerKey, the USB key is first cleared through funkcjeWspulne.CzyscKluczUSB, and
            // a failed clear stops before anything is written. The pesel then goes into the six
            // addresses 114 to 119 with zero padding, and OdczytajPeselKluczaUSB reads it back.
            if (clerKey == true)
            {
                if (!funkcjeWspulne.CzyscKluczUSB(true, true))
                {
                    return false;
                }
            }
            int max_length = 6;

            if (pesel.Length > max_length)
            {
                pesel = pesel.Substring(1, max_length);
            }
            int data1 = -1, data2 = -1, data3 = -1;
            funkcjeWspulne.TVK_TeleKey(5, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            data3 = 114;
            for (int i = 0; i < max_length; i++)
            {
                if (i >= pesel.Length)
                    data1 = (int)0;
                else
                    data1 = (int)Encoding.GetEncoding(0).GetBytes(pesel[i].ToString())[0];
                funkcjeWspulne.TVK_TeleKey(3, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
                if (data2 == 1) return false;
                data3++;
            }

            funkcjeWspulne.TVK_TeleKey(4, funkcjeWspulne.PASS1, funkcjeWspulne.PASS2, ref data2, ref data3, ref data1);
            if (data2 == 1) return false;


            return true;
        }
    }
}
