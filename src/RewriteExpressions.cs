/*
 * Maps one row of the dbo.RewriteExpression table to an object through LINQ to SQL attributes,
 * with a key made of SiteId and AuxType. GetRewriteExpressionBySiteId loads a row from a new
 * Factory's context, and Save submits pending changes through the static generic factory. The
 * class raises no change events, so LINQ to SQL detects edits by comparing against the original
 * values it captured when the row was loaded.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.RewriteExpression")]
    public class RewriteExpressions
    {
        private int siteId;

        private int auxType;

        //URL重写表达式
        private string rewriteExpression;

        //上次更新时间
        private DateTime updated;

        #region CC

        public RewriteExpressions()
        {
        }

        #endregion CC

        #region 属性

        /// <summary>
        /// SiteId is one half of a two-column primary key with AuxType, so one site may own several
        /// rows that differ only in AuxType.
        /// </summary>
        [Column(Storage = "siteId", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                if (siteId != value)
                {
                    siteId = value;
                }
            }
        }

        [Column(Storage = "auxType", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int AuxType
        {
            get
            {
                return this.auxType;
            }
            set
            {
                if (auxType != value)
                {
                    auxType = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull is false, so a row must always carry a non-null expression text.
        /// </summary>
        [Column(Storage = "rewriteExpression", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string RewriteExpression
        {
            get
            {
                return this.rewriteExpression;
            }
            set
            {
                if (rewriteExpression != value)
                {
                    rewriteExpression = value;
                }
            }
        }

        [Column(Storage = "updated", DbType = "DateTime NOT NULL")]
        public DateTime Updated
        {
            get
            {
                return this.updated;
            }
            set
            {
                if (updated != value)
                {
                    updated = value;
                }
            }
        }

        #endregion 属性

        #region 查询实体对象

        /// <summary>
        /// 根据siteId获取RewriteExpression对象
        /// </summary>
        /// <param name="siteId">网站编号</param>
        /// <returns>RewriteExpression对象</returns>
        public static RewriteExpressions GetRewriteExpressionBySiteId(int siteId)
        {
            Factory factory = new Factory();
            // Returns null when the site has no row; because the filter uses only SiteId and there
            // is no ordering, a site with several AuxType rows yields whichever row the query
            // returns first.
            return (from re in factory.FactoryContext.RewriteExpressions
                    where re.SiteId == siteId
                    select re).FirstOrDefault<RewriteExpressions>();
        }

        #endregion 查询实体对象

        /// <summary>
        /// 保存更改
        /// </summary>
        public void Save()
        {
            // Submits through the static generic factory, not through the Factory instance the
            // lookup query created.
            Factory<calviNoDataContext>.SubmitChanges();
        }
    }
}
