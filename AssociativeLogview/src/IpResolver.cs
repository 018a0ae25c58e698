/*
 * Resolves the IP addresses in access records to host names on one background thread. Start
 * launches ResolverMethod only when reverse lookup is enabled in settings and no run is already
 * active. Stop clears the run flag and joins the thread. Each pass walks every day's accesses and
 * fills each pending entry from a static cache or a DNS query, then copies each session's first
 * access name into its visitor field. Pause and Resume nest through a counter that every loop step
 * waits on, and passes repeat until one finds nothing pending.
 */
using System;
using System.Collections;

namespace AssociativeLogview
{
	public class IpResolver
	{
		/// <summary>
		/// This is a nesting count: two Pause calls need two Resume calls before the worker
		/// continues, and Resume never takes it below zero.
		/// </summary>
		static private int m_PauseLevel = 0;
		static private bool m_RunResolver = false;
		static private System.Threading.Thread m_Resolver;

		/// <summary>
		/// Maps an IP string to the name already found for it, including failures marked " (U)", so
		/// repeated addresses skip DNS.
		/// </summary>
		static private Hashtable m_KnownAddresses = new Hashtable();

		static public bool Running
		{
			get { return m_RunResolver; }
		}

		static public void Start()
		{
			if (!MainForm.TheMainForm.m_AppSettings.ReverseDNSLookup)
				return;

			if (m_RunResolver)
				return;

			m_RunResolver = true;
			m_PauseLevel = 0;
			m_Resolver = new System.Threading.Thread(new System.Threading.ThreadStart(ResolverMethod));
			m_Resolver.Priority = System.Threading.ThreadPriority.BelowNormal;
			m_Resolver.Start();
		}

		static public void Stop()
		{
			m_RunResolver = false;
			if (m_Resolver != null)
				m_Resolver.Join();
		}

		static public void Pause()
		{
			m_PauseLevel++;
		}

		static public void Resume()
		{
			if (m_PauseLevel > 0)
				--m_PauseLevel;
		}

		static private bool CheckDNSAccess()
		{
			try
			{
				System.Net.Dns.Resolve("www.microsoft.com");
				return true;
			}
			catch(Exception)
			{
				try
				{
					System.Net.Dns.Resolve("www.logview-vendor.example");
					return true;
				}
				catch(Exception)
				{
					return false;
				}
			}
		}
		static private void ResolverMethod()
		{
			while(m_RunResolver)
			{
				bool AddressResolved = false;
				try
				{
					// Any exception in this pass goes to the outer catch, and the pass restarts
					// after 500 ms.
					foreach(DayData CurDay in MainForm.TheMainForm.m_Data.DayAccesses.Values)
					{
						if (m_RunResolver == false)
							return;
						while (m_PauseLevel != 0)
							System.Threading.Thread.Sleep(1000);
						// The day may have been removed while the thread waited; breaking out
						// keeps it from writing into data no longer in the table.
						if (MainForm.TheMainForm.m_Data.DayAccesses.ContainsValue(CurDay) == false)
							break;
						foreach(Access CurAccess in CurDay.Accesses)
						{
							if (m_RunResolver == false)
								return;
							while (m_PauseLevel != 0)
								System.Threading.Thread.Sleep(1000);
							if (MainForm.TheMainForm.m_Data.DayAccesses.ContainsValue(CurDay) == false ||
								CurDay.Accesses.Contains(CurAccess) == false)
								break;

							if (!CurAccess.m_ReverseDNSLookupDone)
							{
								string IpAddress = CurAccess.m_IpDNS;
								CurDay.Dirty = true;
								// This is set even when parsing fails, so a pass that met any
								// pending access is followed by another pass.
								AddressResolved = true;
								System.Net.IPAddress HostPar;
								try
								{
									HostPar = System.Net.IPAddress.Parse(IpAddress);
								}
								catch(Exception)
								{
									CurAccess.m_ReverseDNSLookupDone = true;
									continue;
								}
								if (m_KnownAddresses.ContainsKey(IpAddress))
								{
									CurAccess.m_IpDNS = (string)m_KnownAddresses[IpAddress];
									CurAccess.m_ReverseDNSLookupDone = true;
									Criteria.SetIpCritDirty();
								}
								else
								{
									try
									{
										// If a pause began after the wait above, the query is
										// skipped and the access stays pending for the next pass.
										if (m_PauseLevel == 0)
										{
											CurAccess.m_IpDNS = System.Net.Dns.GetHostByAddress(HostPar).HostName;
											CurAccess.m_ReverseDNSLookupDone = true;
											MainForm.TheMainForm.SetStatusText("Reverse DNS Lookup " + IpAddress + " --> " + CurAccess.m_IpDNS);
											m_KnownAddresses[IpAddress] = CurAccess.m_IpDNS;
											Criteria.SetIpCritDirty();
										}
									}
									catch(Exception)
									{
										// A failed lookup is recorded as unresolvable only when
										// DNS is reachable; otherwise the access stays pending and
										// the thread backs off for five seconds.
										if (!CheckDNSAccess())
										{
											MainForm.TheMainForm.SetStatusText("Reverse DNS Lookup failed: No connection to DNS Server");
											System.Threading.Thread.Sleep(5000);
										}
										else
										{
											CurAccess.m_IpDNS = CurAccess.m_IpDNS + " (U)";
											m_KnownAddresses[IpAddress] = CurAccess.m_IpDNS;
											CurAccess.m_ReverseDNSLookupDone = true;
											MainForm.TheMainForm.SetStatusText("Reverse DNS Lookup failed: " + CurAccess.m_IpDNS);
											Criteria.SetIpCritDirty();
										}
									}
								}
							}
						}

						foreach(Session CurSession in CurDay.Sessions)
						{
							if (m_RunResolver == false)
								return;
							while (m_PauseLevel != 0)
								System.Threading.Thread.Sleep(1000);
							if (CurSession.m_Accesses.Count > 0)
								CurSession.m_Visitor = ((Access)CurSession.m_Accesses[0]).m_IpDNS;
						}
					}
					// A pass that found nothing pending ends the thread and makes Running false.
					if (AddressResolved == false)
					{
						MainForm.TheMainForm.SetStatusText("Reverse DNS Lookup finished");
						m_RunResolver = false;
						break;
					}
					System.Threading.Thread.Sleep(500);
				}
				catch(Exception)
				{
					System.Threading.Thread.Sleep(500);
				}
			}
		}
	}
}
