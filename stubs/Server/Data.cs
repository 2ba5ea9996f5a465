// Stand-in server (stubs/Server): the data file the user edits (accounts, members, features, settings,
// Salesforce users and contacts) and the data folder holding what the program sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using DocuSign.BraroRia.Common.DocuSignApi;

namespace BraroRia.Server
{
    class Member
    {
        public string UserID, UserName, Email, Password;
    }

    class Account
    {
        public string AccountID, AccountName;
        public List<Member> Members = new List<Member>();
        public List<string> Features = new List<string>();
        public List<AccountSetting> Settings = new List<AccountSetting>();
    }

    class Data
    {
        readonly string file;
        public readonly string Folder;
        DateTime loaded;
        public List<Account> Accounts;
        public XmlElement Salesforce;

        public Data(string file, string folder)
        {
            this.file = file;
            Folder = folder;
            Directory.CreateDirectory(folder);
            Reload();
        }

        /// <summary>Reads the data file again when the user has changed it since the last request.</summary>
        public void Reload()
        {
            if (File.GetLastWriteTimeUtc(file) == loaded) return;
            loaded = File.GetLastWriteTimeUtc(file);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Accounts = new List<Account>();
            foreach (XmlElement a in doc.DocumentElement.SelectNodes("Account"))
            {
                Account account = new Account { AccountID = a.GetAttribute("AccountID"), AccountName = a.GetAttribute("AccountName") };
                foreach (XmlElement m in a.SelectNodes("Member"))
                    account.Members.Add(new Member { UserID = m.GetAttribute("UserID"), UserName = m.GetAttribute("UserName"), Email = m.GetAttribute("Email"), Password = m.GetAttribute("Password") });
                foreach (XmlElement f in a.SelectNodes("Feature"))
                    account.Features.Add(f.InnerText.Trim());
                foreach (XmlElement s in a.SelectNodes("Setting"))
                    account.Settings.Add(new AccountSetting { Name = s.GetAttribute("Name"), Value = s.GetAttribute("Value") });
                Accounts.Add(account);
            }
            Salesforce = (XmlElement)doc.DocumentElement.SelectSingleNode("Salesforce") ?? doc.CreateElement("Salesforce");
        }

        public Account Account(string accountId)
        {
            return Accounts.FirstOrDefault(a => string.Equals(a.AccountID, accountId, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<Member> Members
        {
            get { return Accounts.SelectMany(a => a.Members); }
        }

        /// <summary>A user name or login email without the "[integrator id]" prefix the client puts before it.</summary>
        public static string WithoutIntegrator(string name)
        {
            if (name != null && name.StartsWith("[") && name.IndexOf(']') > 0)
                return name.Substring(name.IndexOf(']') + 1);
            return name;
        }

        public string Path(params string[] parts)
        {
            return System.IO.Path.Combine(new[] { Folder }.Concat(parts).ToArray());
        }

        public T Read<T>(string path) where T : new()
        {
            if (!File.Exists(path)) return new T();
            using (Stream s = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(s);
        }

        public void Write<T>(string path, T value)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (Stream s = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(s, value);
        }
    }
}
