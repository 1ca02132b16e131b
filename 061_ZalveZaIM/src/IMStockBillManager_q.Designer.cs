namespace ZalveZa.IM
{
    public partial class IMStockBillManager_q : ZalveZa.UIBase.UIPageBase
    {
        private void bkf(object e, System.EventArgs m)
        {
            try
            {
                if (bhk.grdMeterialSingle != null)
                {
                    sestCmpVisable(bhk.grdMeterialSingle);
                }

                if (bhk.grdMeterialTwain != null)
                {
                    sestCmpVisable(bhk.grdMeterialTwain);
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkg(object e, System.EventArgs m)
        {
            try
            {
                sestCmpVisable(bhk.grdGlassSingle);
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkh(object e, System.EventArgs m)
        {
            try
            {
                sestCmpVisable(bhk.grdFittingSingle);
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bki(object e, System.EventArgs m)
        {
            try
            {
                if (bhk.grdMeterialSingle != null)
                {
                    sestCmpVisable(bhk.grdMeterialSingle);
                }

                if (bhk.grdMeterialTwain != null)
                {
                    sestCmpVisable(bhk.grdMeterialTwain);
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkj(object e, System.EventArgs m)
        {
            try
            {
                sestCmpVisable(bhk.grdGlassSingle);
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkk(object e, System.EventArgs m)
        {
            try
            {
                sestCmpVisable(bhk.grdFittingSingle);
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkl(object e, System.EventArgs m)
        {
            System.Data.DataView dv, tmpdv;
            System.Data.DataView dv2;
            try
            {
                if (bht != null)
                {
                    if (bht == bhk.grdMeterialSingle)
                    {
                        dv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv, "LowStorage<>0 and SndLowStorage<>0 and PureQtyBal<LowStorage and SndPureQtyBal<SndLowStorage");
                        SetBindDataSource(bht, dv);
                    }

                    if (bht == bhk.grdGlassSingle)
                    {
                        tmpdv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(tmpdv, "LowStorage<>0 and SndLowStorage<>0 and PureQtyBal<LowStorage and SndPureQtyBal<SndLowStorage");
                        SetBindDataSource(bht, tmpdv);
                    }

                    if (bht == bhk.grdFittingSingle)
                    {
                        dv2 = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv2, "LowStorage<>0 and PureQtyBal<LowStorage");
                        SetBindDataSource(bht, dv2);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkm(object e, System.EventArgs m)
        {
            System.Data.DataView dv, tmpdv;
            System.Data.DataView dv2;
            try
            {
                if (bht != null)
                {
                    if (bht == bhk.grdMeterialSingle)
                    {
                        dv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv, "SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage");
                        SetBindDataSource(bht, dv);
                    }

                    if (bht == bhk.grdGlassSingle)
                    {
                        tmpdv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(tmpdv, "SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage");
                        SetBindDataSource(bht, tmpdv);
                    }

                    if (bht == bhk.grdFittingSingle)
                    {
                        dv2 = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv2, "SaftyStorage<>0 and PureQtyBal<SaftyStorage");
                        SetBindDataSource(bht, dv2);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkn(object e, System.EventArgs m)
        {
            System.Data.DataView dv, tmpdv;
            System.Data.DataView dv2;
            try
            {
                if (bht != null)
                {
                    if (bht == bhk.grdMeterialSingle)
                    {
                        dv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv, "HightStorage<>0 and SndHightStorage<>0 and PureQtyBal>HightStorage and SndPureQtyBal>SndHightStorage");
                        SetBindDataSource(bht, dv);
                    }

                    if (bht == bhk.grdGlassSingle)
                    {
                        tmpdv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(tmpdv, "HightStorage<>0 and SndHightStorage<>0 and PureQtyBal>HightStorage and SndPureQtyBal>SndHightStorage");
                        SetBindDataSource(bht, tmpdv);
                    }

                    if (bht == bhk.grdFittingSingle)
                    {
                        dv2 = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv2, "HightStorage<>0 and PureQtyBal>HightStorage");
                        SetBindDataSource(bht, dv2);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bko(object e, System.EventArgs m)
        {
            System.Data.DataView dv, tmpdv;
            System.Data.DataView dv2;
            try
            {
                if (bht != null)
                {
                    if (bht == bhk.grdMeterialSingle)
                    {
                        dv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv, "InTransitQty>0 and SndInTransitQty>0");
                        SetBindDataSource(bht, dv);
                    }

                    if (bht == bhk.grdGlassSingle)
                    {
                        tmpdv = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(tmpdv, "InTransitQty>0 and SndInTransitQty>0");
                        SetBindDataSource(bht, tmpdv);
                    }

                    if (bht == bhk.grdFittingSingle)
                    {
                        dv2 = (System.Data.DataView)GetBindDataView(ConvertTable(GetTable(bht)));
                        MakeFilter(dv2, "InTransitQty>0");
                        SetBindDataSource(bht, dv2);
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }

        private void bkp(object e, System.EventArgs m)
        {
            try
            {
                SetSecureAttribs(bhk, "btnFieldShow");
            }
            catch (System.Exception ex)
            {
                WriteLog(ex);
            }
        }
    }
}
