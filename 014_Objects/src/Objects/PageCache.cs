using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	/// <summary>
	/// Keeps at most maxPage pages open in memory, with the most recently used page at the end. A
	/// background thread closes the oldest unlocked page to its page file when the list grows past
	/// the limit.
	/// </summary>
	static class PageCache
	{
		static List<Page> listPages;

		static int maxPage;

		//The list is too long; 
		//when there are more than maxPage images in memory,
		//please try to save some of them some time soon.
		static AutoResetEvent eventReduce;

		//All of the threads of PageCache.Reduce
		static Thread[] threadsReduce;

		[SecuritySafeCritical]
		static PageCache()
		{
			listPages = new List<Page>();
			// For example, with 8 processors the 9th page in the list triggers a reduce.
			maxPage = System.Environment.ProcessorCount;
			eventReduce = new AutoResetEvent(false);

			//Create ONE thread; because more than one will crash the engine and
			//they never run at the same time.
			threadsReduce = new Thread[1];
			for (int i = 0; i < threadsReduce.Length; i++)
			{
				threadsReduce[i] = new Thread(new ThreadStart(Reduce));
				threadsReduce[i].IsBackground = true;
				threadsReduce[i].Start();
			}
		}
		[SecuritySafeCritical]
		private static void Push(Page page)
		{
			Monitor.Enter(listPages);
			try
			{
				// Reference comparison; a page pushed again moves to the newest position.
				int index = listPages.FindIndex(delegate(Page p){ return p == page; });
				if (index >= 0)
				{
					//Remove the page from the old position in the list
					listPages.RemoveAt(index);
				}
				//Add the page to the end of the list
				listPages.Add(page);
			}
			catch {}
			finally
			{
				// Checked in finally so that the signal is still raised if the list update throws.
				if (listPages.Count > maxPage) eventReduce.Set();

				Monitor.Exit(listPages);
			}
		}

		//The thread proc
		[SecuritySafeCritical]
		private static void Reduce()
		{
			while (true)
			{
				//Wait here for signal
				eventReduce.WaitOne();

				Page pageSave = null;
				lock (listPages)
				{
					//The list is too long
					if (listPages.Count > maxPage)
					{
						foreach (Page p in listPages)
						{
							//Find one page which is not locked.
							if (Monitor.TryEnter(p))
							{
								try
								{
									pageSave = p;
									//Remove it from the list
									listPages.Remove(p);
									//If the list is still too long, singal one more time
									if (listPages.Count > maxPage) eventReduce.Set();
									break;
								}
								catch { break; }
							}
						}
					}
				}

				if (pageSave != null)
				{
					try
					{
						//Make sure everything is serialized to disk
						Engine.kRecSetSerializationFlag(pageSave.hpage, Engine.PAGE_SFLAGS.SFLAGS_SAVELETTERS, true);
						Engine.kRecSetSerializationFlag(pageSave.hpage, Engine.PAGE_SFLAGS.SFLAGS_SAVEFRAMES, true);							
						//This method writes the header of a modified image page file and closes the page file.
						Engine.kRecClosePageFile(pageSave.Settings.settingID, pageSave.hpage);
						//Dereferences the page and possibly frees memory. 
						//The page is then no longer valid and cannot be used by any subsequent API functions. 
						//Any memory allocated for the page
						//is freed unless there are other references to the page, 
						//i.e. views on this page are active or images are cached.
						RecAPI.kRecFreeImg(pageSave.hpage);
						// Zeroing the handle makes the next Register reopen the page from
						// tempFileName.
						pageSave.hpage = IntPtr.Zero;
					}
					catch {}
					finally
					{
						Monitor.Exit(pageSave);
					}
				}
			}
		}

		//Read
		[SecuritySafeCritical]
		public static void Register(Page page)
		{
			// The page lock keeps Reduce from closing the page while it is being reopened or
			// pushed.
			lock (page)
			{
				if (page.hpage != IntPtr.Zero)
				{
					//Add current page to newest position
					Push(page);
					return;
				}

				//Open the page in memory
				CSDKException.Check(Engine.kRecOpenPageFileX(page.Settings.settingID,page.tempFileName, out page.hpage, 0));
				//Register the page
				Push(page);
			}
		}
		//Close
		[SecuritySafeCritical]
		public static void Unregister(Page page)
		{
			// Only drops the page from the list. The handle and page file are left as they are.
			lock (listPages)
			{
				//Remove the page from collection
				listPages.Remove(page);
			}
		}
	}
}
