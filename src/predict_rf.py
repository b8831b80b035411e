# 随机森林分类，由 RF_Py.Predict 及随机森林预测窗口调用
# 参数：srcFile modelFile resultFile
# 源文件每行仅为特征值；结果文件每行为预测类别，其后为特征值
import pickle
import sys

import pandas as pd

src_file, model_file, result_file = sys.argv[1:4]
df = pd.read_csv(src_file, header=None, skipinitialspace=True, dtype=str)
with open(model_file, 'rb') as f:
    rf = pickle.load(f)
out = pd.concat([pd.Series(rf.predict(df.astype(float).values), index=df.index), df], axis=1)
out.to_csv(result_file, index=False, header=False)
print(f'已分类 {len(df)} 行，结果写入 {result_file}')
