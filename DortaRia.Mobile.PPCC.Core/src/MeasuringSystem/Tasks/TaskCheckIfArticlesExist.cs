/*
 * Compares articles known to DortaRia with the article list read from a register, and reports
 * progress and the outcome to the app. The constructor turns each MSysArticle into an
 * ArticleCheck. CheckArticles then marks each check as ArticleOk, WrongName or MissingInRegister,
 * and appends MissingInDortaRia checks for register articles left unmatched by replacing the
 * ArticleChecks array. A progress event goes out on every status change and on every ArticleIndex
 * assignment. A Finished status also sends the result event with ArticleChecks as it is at that
 * moment, so CheckArticles must run before the task is finished.
 */
using System;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskCheckIfArticlesExist : TaskMSysBase, ITaskMeasuringSystem
    {
        /// <summary>
        /// The setter is private because AddMissingArticleCheckObjects swaps in a longer array; a
        /// reference to the old array won't see the appended checks.
        /// </summary>
        public ArticleCheck[] ArticleChecks { get; private set; }

        private int articleIndex;
        public TaskCheckIfArticlesExist(MSysArticle[] artikelToCheck) : this(artikelToCheck, -1)
        {
        }
        public TaskCheckIfArticlesExist(MSysArticle[] artikelToCheck, int mSysId) : base(mSysId)
        {
            // There is one check per input article, in input order; names are copied untrimmed and
            // trimmed later in CheckArticles.
            ArticleChecks = new ArticleCheck[artikelToCheck.Length];

            for (int i = 0; i < artikelToCheck.Length; i++)
            {
                ArticleChecks[i] = new ArticleCheck() { ArticleId = artikelToCheck[i].Id, ArticleName = artikelToCheck[i].Name };
            }

            this.StatusChanged += delegate (object sender, int status)
            {
                var task = (TaskCheckIfArticlesExist)sender;
                var taskStatus = (TaskMeasuringSystemStatus)status;
                EventManager.SendEvent(new EventMeasuringSystemCheckIfArticlesExist(task.TaskID, taskStatus, ArticleIndex, this.ArticleChecks.Length, MSysId));
                // Only Finished also sends the result event; any other status sends just the
                // progress event above.
                if (taskStatus == TaskMeasuringSystemStatus.Finished)
                {
                    EventManager.SendEvent(new EventMeasuringSystemCheckIfArticlesExistResult(
                        task.TaskID, this.ArticleChecks, MSysId));
                }
            };
        }

        public int ArticleIndex
        {
            get { return articleIndex; }
            // Unlike WorkingOnOrderIndex-style setters, this one sends an event on every
            // assignment, even when the value is unchanged.
            set
            {
                articleIndex = value;
                EventManager.SendEvent(new EventMeasuringSystemCheckIfArticlesExist(this.TaskID, (TaskMeasuringSystemStatus)Status, value, this.ArticleChecks.Length, MSysId));
            }
        }

        public string UsedOrderName { get; set; }

        public string UsedOrderCustomerNumber { get; set; }

        /// <summary>
        /// Example: 3 existing checks and 2 leftover register entries give a 5-element array, with
        /// the new checks at indices 3 and 4 in the dictionary's key enumeration order.
        /// </summary>
        private void AddMissingArticleCheckObjects(Dictionary<string, string> articlesFromRegister)
        {
            // With nothing left over, the existing array is kept as it is.
            if (articlesFromRegister.Count == 0)
                return;

            var fullArticleCheckList = new ArticleCheck[this.ArticleChecks.Length + articlesFromRegister.Count];
            Array.Copy(this.ArticleChecks, fullArticleCheckList, this.ArticleChecks.Length);
            int i = this.ArticleChecks.Length;
            foreach (string id in articlesFromRegister.Keys)
            {
                var name = articlesFromRegister[id];
                // Register-only articles are marked MissingInDortaRia, with the register id and
                // trimmed name.
                fullArticleCheckList[i] = new ArticleCheck(name.Trim(), id, ArticleCheckResult.MissingInDortaRia);
                i++;
            }

            this.ArticleChecks = fullArticleCheckList;
        }

        /// <summary>
        /// Article ids are matched case-sensitively here.
        /// </summary>
        public void CheckArticles(Dictionary<string, string> articlesFromRegister)
        {
            CheckArticles(articlesFromRegister, false);
        }

        /// <summary>
        /// Matched entries are removed from articlesFromRegister, so when isMSArtNrCaseInsensitive
        /// is false the caller's dictionary is modified.
        /// </summary>
        public void CheckArticles(Dictionary<string, string> articlesFromRegister, bool isMSArtNrCaseInsensitive)
        {
            // The copy uses an OrdinalIgnoreCase comparer, so ids such as "a1" and "A1" match, and
            // the removals below leave the caller's dictionary untouched. Input keys that differ
            // only by case make this constructor throw ArgumentException.
            if (isMSArtNrCaseInsensitive)
                articlesFromRegister = new Dictionary<string, string>(articlesFromRegister, StringComparer.OrdinalIgnoreCase);

            foreach (ArticleCheck ac in this.ArticleChecks)
            {
                // a null ArticleId means, that article check is not needed or cannot be done
                if (ac.ArticleId == null)
                {
                    ac.Result = ArticleCheckResult.ArticleOk;
                    continue;
                }

                ac.ArticleName = ac.ArticleName.Trim();

                string systemProductName;
                // If two checks share an ArticleId, the first match removes the register entry, so
                // the later check becomes MissingInRegister.
                if (articlesFromRegister.TryGetValue(ac.ArticleId, out systemProductName))
                {
                    systemProductName = systemProductName.Trim();

                    // Both names are trimmed, so only surrounding whitespace is ignored and case
                    // still counts. For example, " Diesel " against "Diesel" gives ArticleOk,
                    // while "diesel" against "Diesel" gives WrongName.
                    if (ac.ArticleName.Equals(systemProductName, StringComparison.Ordinal))
                        ac.Result = ArticleCheckResult.ArticleOk;
                    else
                    {
                        ac.Result = ArticleCheckResult.WrongName;
                        // Only WrongName checks get RegisterProductName, holding the register's
                        // trimmed name.
                        ac.RegisterProductName = systemProductName;
                    }

                    //Removes the Article because it has a fitting counterpart
                    articlesFromRegister.Remove(ac.ArticleId);
                    
                }
                else
                    ac.Result = ArticleCheckResult.MissingInRegister;
            }

            //Adds ArticleChecks for all Articles that did not have a match in DortaRia
            AddMissingArticleCheckObjects(articlesFromRegister);

        }
    }
}
